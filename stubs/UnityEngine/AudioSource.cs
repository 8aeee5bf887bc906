// Part of the plain stand-in for Unity's engine API: AudioSource. No sound and no mixing: it holds its settings and
// plays its clip for the clip's length as (unscaled) time advances, looping if set; time is the playback position.
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        float m_Volume = 1f;
        bool m_Playing;
        bool m_Paused;
        double m_Start;      // unscaled time at which playback is at m_Position (later while a delay runs)
        float m_Position;
        readonly Dictionary<AudioSourceCurveType, AnimationCurve> m_Curves = new Dictionary<AudioSourceCurveType, AnimationCurve>();

        public AudioClip clip { get; set; }
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float panStereo { get; set; }
        public float spatialBlend { get; set; }
        public float reverbZoneMix { get; set; } = 1f;
        public float spread { get; set; }
        public float dopplerLevel { get; set; } = 1f;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public int priority { get; set; } = 128;
        public AudioRolloffMode rolloffMode { get; set; }
        public AudioVelocityUpdateMode velocityUpdateMode { get; set; }
        public bool bypassEffects { get; set; }
        public bool bypassListenerEffects { get; set; }
        public bool bypassReverbZones { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public AudioMixerGroup outputAudioMixerGroup { get; set; }

        public void SetCustomCurve(AudioSourceCurveType type, AnimationCurve curve) => m_Curves[type] = curve;

        public AnimationCurve GetCustomCurve(AudioSourceCurveType type)
        {
            AnimationCurve curve;
            return m_Curves.TryGetValue(type, out curve) ? curve : null;
        }

        static double Now => Time.unscaledTimeAsDouble;

        // Paused sources are not playing, as in Unity.
        public bool isPlaying
        {
            get
            {
                Advance();
                return m_Playing && !m_Paused;
            }
        }

        public float time
        {
            get => Advance();
            set
            {
                m_Position = value;
                if (m_Playing && !m_Paused && m_Start < Now) m_Start = Now;
            }
        }

        public void Play() => PlayDelayed(0f);

        public void PlayDelayed(float delay)
        {
            if (clip == null) return;
            if (m_Playing) m_Position = 0f;
            m_Playing = true;
            m_Paused = false;
            m_Start = Now + delay;
        }

        public void Stop()
        {
            m_Playing = false;
            m_Paused = false;
            m_Position = 0f;
        }

        public void Pause()
        {
            if (!m_Playing || m_Paused) return;
            m_Position = Advance();
            m_Paused = m_Playing;
        }

        public void UnPause()
        {
            if (!m_Paused) return;
            m_Paused = false;
            m_Start = Now;
        }

        // The playback position now; ends the playback once a clip that doesn't loop has run out.
        float Advance()
        {
            if (!m_Playing || m_Paused || Now < m_Start) return m_Position;
            float length = clip != null ? clip.length : 0f;
            float position = m_Position + (float)(Now - m_Start);
            if (position < length) return position;
            if (loop && length > 0f) return position % length;
            Stop();
            return 0f;
        }
    }
}
