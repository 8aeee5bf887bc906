// Part of the plain stand-in for Unity's engine API: QueryTriggerInteraction (whether physics queries hit triggers).
namespace UnityEngine
{
    public enum QueryTriggerInteraction
    {
        UseGlobal = 0,
        Ignore = 1,
        Collide = 2
    }
}
