// Part of the plain stand-in for Unity's engine API: AudioVelocityUpdateMode.
namespace UnityEngine
{
    public enum AudioVelocityUpdateMode
    {
        Auto = 0,
        Fixed = 1,
        Dynamic = 2
    }
}
