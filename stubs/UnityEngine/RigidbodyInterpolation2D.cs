// Part of the plain stand-in for Unity's engine API: RigidbodyInterpolation2D.
namespace UnityEngine
{
    public enum RigidbodyInterpolation2D
    {
        None = 0,
        Interpolate = 1,
        Extrapolate = 2
    }
}
