/*
 * Plays an AudioObject through AudioManager and keeps the returned AudioObjectComponent in
 * currentAudio, which every other method acts on. Play stops any previous sound, starts a new one,
 * can copy the serialized source settings onto it, and subscribes to its recycle and destroy
 * events so the handle is dropped. Awake can start playback. OnDisable pauses and records in
 * wasPlaying whether sound was playing. OnEnable resumes only in that case.
 */
using elbeRo.Attributes;
using elbeRo.General;
using System;
using UnityEngine;
using UnityEngine.Audio;

namespace elbeRo.Audio {

    [AddComponentMenu("elbeRo/Audio/Audio: AudioObjectSource")]
    public class AudioObjectSource : CachedMonoBehaviour {

        #region Inspector variables
        [SerializeField]
        public AudioObject audioObject;

        [SerializeField]
        public bool playOnAwake;
        [SerializeField, Name("3D")]
        public bool threeD;
        [SerializeField, Range(0.0f, 1.0f), HideInInspector]
        private float volume = 1.0f;
        [SerializeField, HideInInspector]
        private float minDistance = 1.0f;
        [SerializeField, HideInInspector]
        private float maxDistance = 500.0f;
        [SerializeField]
        private bool useCustomAttributes = false;

        [SerializeField, HideInInspector]
        private AudioRolloffMode rolloffMode;

        [SerializeField, HideInInspector]
        private AudioVelocityUpdateMode velocityUpdateMode;

        [SerializeField, HideInInspector]
        private bool bypassReverbZones = false;

        [SerializeField, HideInInspector]
        private bool bypassEffects = false;

        [SerializeField, HideInInspector]
        private bool bypassListenerEffects = false;

        [SerializeField, HideInInspector]
        private bool ignoreListenerPause = false;

        [SerializeField, HideInInspector]
        private bool ignoreListenerVolume = false;

        [SerializeField, HideInInspector]
        private float dopplerLevel = 1.0f;

        [SerializeField, HideInInspector, RangeLabel(0, 255, "High", "Low")]
        private int priority = 128;

        [SerializeField]
        private AudioMixerGroup outputAudioMixerGroup;
        #endregion

        /// <summary>
        /// The default rolloff falls linearly from 1 at 0 to 0 at 1. It is only sent to the
        /// component when rolloffMode is Custom.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        private AnimationCurve rolloffCustomCurve = new AnimationCurve(new Keyframe(0.0f, 1.0f), new Keyframe(1.0f, 0.0f)); //Default value

        /// <summary>
        /// Passed as the SpatialBlend curve; its single key keeps the blend at 1.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        private AnimationCurve panLevelCustomCurve = new AnimationCurve(new Keyframe(0.0f, 1.0f)); //Default value

        [HideInInspector]
        [SerializeField]
        private AnimationCurve spreadCustomCurve = new AnimationCurve(new Keyframe(0.0f, 0.0f)); //Default value

        [HideInInspector]
        [SerializeField]
        private AnimationCurve reverbZoneMixCustomCurve = new AnimationCurve(new Keyframe(0.0f, 1.0f)); //Default value

        /// <summary>
        /// Holds the sound started by the last Play. Stop, OnReturnedToPool and the recycle and
        /// destroy handlers clear it, and Unity's object truth test guards every use.
        /// </summary>
        protected AudioObjectComponent currentAudio;

        /// <summary>
        /// Play sets this to true and OnDisable overwrites it with the component's IsPlaying, so
        /// OnEnable resumes only a sound that was playing when the object was disabled.
        /// </summary>
        private bool wasPlaying = false;

        protected override void Awake() {
            base.Awake();
            if (playOnAwake && audioObject) {
                Play(audioObject);
            }
        }

        protected override void OnEnable() {
            base.OnEnable();
            if (currentAudio && wasPlaying) {
                Continue();
            }
        }

        private void OnDisable() {
            if (currentAudio) {
                wasPlaying = currentAudio.IsPlaying;
                Pause();
            }
        }

        private void OnDestroy() {
            // Skipped while the application is shutting down; otherwise the started sound is
            // stopped along with this source.
            if (!IsApplicationShuttingDown && currentAudio) {
                currentAudio.Stop();
            }
        }

        public virtual void Play(AudioObject audioObject = null) {
            // One sound per source: a running one is stopped before the new request replaces the
            // handle.
            if (currentAudio) {
                currentAudio.Stop();
            }
            wasPlaying = true;
            // Without an argument the inspector's audioObject is used. The transform is passed
            // only when threeD is set, otherwise null.
            currentAudio = AudioManager.Play(audioObject ?? this.audioObject, threeD ? cachedTransform : null);
            if (currentAudio) {
                // Without useCustomAttributes, none of the serialized settings below are copied to
                // the component.
                if (useCustomAttributes) {
                    currentAudio.MinDistance = minDistance;
                    currentAudio.MaxDistance = maxDistance;
                    currentAudio.RolloffMode = rolloffMode;
                    currentAudio.Priority = priority;
                    currentAudio.BypassEffects = bypassEffects;
                    currentAudio.BypassListenerEffects = bypassListenerEffects;
                    currentAudio.BypassReverbZones = bypassReverbZones;
                    currentAudio.DopplerLevel = dopplerLevel;
                    currentAudio.IgnoreListenerPause = ignoreListenerPause;
                    currentAudio.IgnoreListenerVolume = ignoreListenerVolume;
                    // Spread takes the spread curve's value at 0, and the whole curve is also
                    // assigned a few lines below.
                    currentAudio.Spread = spreadCustomCurve.Evaluate(0.0f);
                    currentAudio.VelocityUpdateMode = velocityUpdateMode;

                    if (rolloffMode == AudioRolloffMode.Custom) {
                        currentAudio.SetCustomCurve(AudioSourceCurveType.CustomRolloff, rolloffCustomCurve);
                    }
                    currentAudio.SetCustomCurve(AudioSourceCurveType.ReverbZoneMix, reverbZoneMixCustomCurve);
                    currentAudio.SetCustomCurve(AudioSourceCurveType.SpatialBlend, panLevelCustomCurve);
                    currentAudio.SetCustomCurve(AudioSourceCurveType.Spread, spreadCustomCurve);

                    currentAudio.OutputAudioMixerGroup = outputAudioMixerGroup;
                }

                // Clearing the handle on recycle or destroy keeps Pause, Continue and Stop from
                // acting on a component that no longer belongs to this source.
                currentAudio.OnRecycled += (AudioObjectComponent ao) => {
                    currentAudio = null;
                };
                currentAudio.OnDestroyed += (AudioObjectComponent ao) => {
                    currentAudio = null;
                };
            }
        }

        /// <summary>
        /// Passes immediately (default true) to the component and drops the handle, so a later
        /// OnEnable cannot resume it.
        /// </summary>
        public void Stop(bool immediately = true) {
            if (currentAudio) {
                currentAudio.Stop(immediately);
                currentAudio = null;
            }
        }

        public void Pause() {
            if (currentAudio) {
                currentAudio.Pause();
            }
        }

        public void Continue() {
            if (currentAudio) {
                currentAudio.Continue();
            }
        }

        /// <summary>
        /// Does the same as Stop with its default: it stops the sound and drops the handle.
        /// </summary>
        private void OnReturnedToPool() {
            if (currentAudio) {
                currentAudio.Stop();
                currentAudio = null;
            }
        }
    }
}
