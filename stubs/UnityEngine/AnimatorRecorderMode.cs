// Part of the plain stand-in for Unity's engine API: AnimatorRecorderMode.
namespace UnityEngine
{
    public enum AnimatorRecorderMode
    {
        Offline = 0,
        Playback = 1,
        Record = 2
    }
}
