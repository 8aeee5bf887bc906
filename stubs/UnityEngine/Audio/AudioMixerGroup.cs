// Part of the plain stand-in for Unity's engine API: AudioMixerGroup, a mixer group asset that sources output to.
namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }
}
