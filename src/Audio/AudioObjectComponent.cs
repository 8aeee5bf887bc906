using elbeRo.General;
using elbeRo.Pooling;
using System;
using UnityEngine;
using UnityEngine.Audio;
using Random = UnityEngine.Random;

namespace elbeRo.Audio
{
    /// <summary>
    /// One playback of an AudioObject, made by the AudioManager: wraps the AudioSource beside it, fades its clips in
    /// and out, plays on by the AudioObject's loop type and goes back to the pool when it ends or is stopped.
    /// </summary>
    public class AudioObjectComponent : CachedMonoBehaviour
    {
        public event Action<AudioObjectComponent> OnRecycled;
        public event Action<AudioObjectComponent> OnDestroyed;

        // variables
        private AudioSource source;
        private AudioObject audioObject;
        private AudioObjectCategory category;
        private int clipIndex;
        private float clipVolume;
        private float fade = 1f;
        private float fadeSpeed;
        private bool paused;
        private Action<AudioObjectComponent> stopCallback;

        // system
        public bool IsPlaying { get { return source.isPlaying; } }
        public bool IsPaused { get { return paused; } }
        internal AudioObject AudioObject { get { return audioObject; } }
        public float MinDistance { get { return source.minDistance; } set { source.minDistance = value; } }
        public float MaxDistance { get { return source.maxDistance; } set { source.maxDistance = value; } }
        public float DopplerLevel { get { return source.dopplerLevel; } set { source.dopplerLevel = value; } }
        public float Spread { get { return source.spread; } set { source.spread = value; } }
        public AudioRolloffMode RolloffMode { get { return source.rolloffMode; } set { source.rolloffMode = value; } }
        public int Priority { get { return source.priority; } set { source.priority = value; } }
        public bool BypassEffects { get { return source.bypassEffects; } set { source.bypassEffects = value; } }
        public bool BypassListenerEffects { get { return source.bypassListenerEffects; } set { source.bypassListenerEffects = value; } }
        public bool BypassReverbZones { get { return source.bypassReverbZones; } set { source.bypassReverbZones = value; } }
        public bool IgnoreListenerPause { get { return source.ignoreListenerPause; } set { source.ignoreListenerPause = value; } }
        public bool IgnoreListenerVolume { get { return source.ignoreListenerVolume; } set { source.ignoreListenerVolume = value; } }
        public AudioVelocityUpdateMode VelocityUpdateMode { get { return source.velocityUpdateMode; } set { source.velocityUpdateMode = value; } }
        public AudioMixerGroup OutputAudioMixerGroup { get { return source.outputAudioMixerGroup; } set { source.outputAudioMixerGroup = value; } }

        // API
        public void SetCustomCurve( AudioSourceCurveType type, AnimationCurve curve )
        {
            source.SetCustomCurve( type, curve );
        }

        /// <summary>Stops at once, or after fading the clip out; the callback gets the component when it has stopped.</summary>
        public void Stop( bool immediately = false, Action<AudioObjectComponent> callback = null )
        {
            stopCallback = callback;
            if( immediately || paused || !audioObject || audioObject.Clips[clipIndex].fadeOut <= 0f )
            {
                StopNow();
                return;
            }

            fadeSpeed = -1f / audioObject.Clips[clipIndex].fadeOut;
        }

        public void Pause()
        {
            source.Pause();
            paused = true;
        }

        public void Continue()
        {
            if( paused )
            {
                paused = false;
                source.UnPause();
            }
        }

        internal void Play( AudioObject audioObject, AudioObjectCategory category, int clipIndex )
        {
            this.audioObject = audioObject;
            this.category = category;
            paused = false;
            stopCallback = null;

            RolloffMode = audioObject.RolloffMode;
            MinDistance = audioObject.MinDistance;
            MaxDistance = audioObject.MaxDistance;
            VelocityUpdateMode = audioObject.VelocityUpdateMode;
            Spread = audioObject.Spread;
            DopplerLevel = audioObject.DopplerLevel;
            BypassReverbZones = audioObject.BypassReverbZones;
            BypassEffects = audioObject.BypassEffects;
            BypassListenerEffects = audioObject.BypassListenerEffects;
            IgnoreListenerPause = audioObject.IgnoreListenerPause;
            IgnoreListenerVolume = audioObject.IgnoreListenerVolume;
            Priority = audioObject.Priority;
            OutputAudioMixerGroup = audioObject.OutputAudioMixerGroup;
            source.reverbZoneMix = audioObject.ReverbZoneMix;
            source.spatialBlend = audioObject.SpatialBlend;
            if( audioObject.RolloffMode == AudioRolloffMode.Custom )
                SetCustomCurve( AudioSourceCurveType.CustomRolloff, audioObject.GetCustomCurve( AudioSourceCurveType.CustomRolloff ) );

            PlayClip( clipIndex, audioObject.Delay );
        }

        // system
        protected override void Awake()
        {
            base.Awake();
            source = GetComponent<AudioSource>();
        }

        private void PlayClip( int index, float delay )
        {
            AudioObjectClip clip = audioObject.Clips[index];
            clipIndex = index;
            clipVolume = clip.volume + Random.Range( clip.randomVolume.min, clip.randomVolume.max );
            fade = clip.fadeIn > 0f ? 0f : 1f;
            fadeSpeed = clip.fadeIn > 0f ? 1f / clip.fadeIn : 0f;

            source.clip = clip.clip;
            source.pitch = clip.pitch + Random.Range( clip.randomPitch.min, clip.randomPitch.max );
            source.panStereo = clip.pan;
            source.loop = audioObject.Loop == LoopType.Clip || ( audioObject.Loop == LoopType.SequenceLoopLast && index == audioObject.Clips.Length - 1 );
            UpdateVolume();
            source.PlayDelayed( delay + clip.delay + Random.Range( clip.randomDelay.min, clip.randomDelay.max ) );
            if( clip.clip )
                source.time = clip.clip.length * Random.Range( audioObject.RandomStartSample.min, audioObject.RandomStartSample.max );
        }

        // The clip after the current one by the loop type, or -1 when the playback ends.
        private int NextClipIndex()
        {
            int count = audioObject.Clips.Length;
            switch( audioObject.Loop )
            {
                case LoopType.Sequence:
                    return ( clipIndex + 1 ) % count;

                case LoopType.SequenceLoopLast:
                case LoopType.SequenceOnce:
                    return clipIndex + 1 < count ? clipIndex + 1 : -1;

                case LoopType.SequenceRandomOrder:
                    return AudioManager.PickRandomClip( audioObject.Clips, count > 1 ? clipIndex : -1 );
            }
            return -1;
        }

        private void UpdateVolume()
        {
            source.volume = audioObject.Volume * clipVolume * fade * category.FinalVolume;
            source.mute = category.IsMuted;
        }

        private void Update()
        {
            if( paused || !audioObject )
                return;

            if( fadeSpeed != 0f )
            {
                fade = Mathf.Clamp01( fade + fadeSpeed * Time.unscaledDeltaTime );
                if( fade == 0f && fadeSpeed < 0f )
                {
                    StopNow();
                    return;
                }
                if( fade == 1f )
                    fadeSpeed = 0f;
            }
            UpdateVolume();

            if( !source.isPlaying )
            {
                int next = NextClipIndex();
                if( next < 0 )
                    StopNow();
                else
                    PlayClip( next, 0f );
            }
        }

        private void StopNow()
        {
            source.Stop();
            Action<AudioObjectComponent> callback = stopCallback;
            stopCallback = null;
            if( callback != null )
                callback( this );

            GameObjectPool.ReturnToPool( cachedGameObject );
        }

        // The transform it plays at goes back to its pool: leave it first.
        private void OnParentBeingDestroyed( GameObject parent )
        {
            Stop( true );
        }

        private void OnReturnedToPool()
        {
            source.Stop();
            audioObject = null;
            paused = false;
            if( OnRecycled != null )
                OnRecycled( this );

            OnRecycled = null;
            OnDestroyed = null;
        }

        private void OnDestroy()
        {
            if( OnDestroyed != null )
                OnDestroyed( this );
        }
    }
}
