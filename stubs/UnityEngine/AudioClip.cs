// Part of the plain stand-in for Unity's engine API: AudioClip, sound data of a length (no samples are kept).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        int m_LengthSamples;
        int m_Frequency;

        public float length => m_Frequency > 0 ? (float)m_LengthSamples / m_Frequency : 0f;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, m_LengthSamples = lengthSamples, m_Frequency = frequency };
        }
    }
}
