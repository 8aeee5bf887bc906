// Part of the plain stand-in for Unity's engine API: AvatarIKHint.
namespace UnityEngine
{
    public enum AvatarIKHint
    {
        LeftKnee = 0,
        RightKnee = 1,
        LeftElbow = 2,
        RightElbow = 3
    }
}
