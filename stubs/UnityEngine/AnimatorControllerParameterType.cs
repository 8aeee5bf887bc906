// Part of the plain stand-in for Unity's engine API: AnimatorControllerParameterType.
namespace UnityEngine
{
    public enum AnimatorControllerParameterType
    {
        Float = 1,
        Int = 3,
        Bool = 4,
        Trigger = 9
    }
}
