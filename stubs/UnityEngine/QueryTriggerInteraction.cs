// Part of the plain stand-in for Unity's engine API: QueryTriggerInteraction (the smallest version; physics3d owns it).
namespace UnityEngine
{
    public enum QueryTriggerInteraction
    {
        UseGlobal = 0,
        Ignore = 1,
        Collide = 2
    }
}
