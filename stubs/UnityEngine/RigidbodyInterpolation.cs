// Part of the plain stand-in for Unity's engine API: RigidbodyInterpolation.
namespace UnityEngine
{
    public enum RigidbodyInterpolation
    {
        None = 0,
        Interpolate = 1,
        Extrapolate = 2
    }
}
