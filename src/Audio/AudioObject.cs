/*
 * Holds the authored settings of one sound as a ScriptableObject asset: timing, clip picking and
 * looping, mixer routing, bypass flags, 3D distance values and four custom curves, all edited in
 * the Inspector through serialized private fields. Other code reads them through getter
 * properties, none of which has a setter, so values change only by editing the asset. Category
 * turns the enum choice into a category id string, and three properties reduce a custom curve to
 * the single value it has at time 0. GetCustomCurve hands back the curve behind a given
 * AudioSourceCurveType.
 */
#pragma warning disable 0414
using elbeRo.Attributes;
using elbeRo.General;
using System;
using UnityEngine;
using UnityEngine.Audio;
using elbeRo.AssetVerifier.Attributes;

namespace elbeRo.Audio
{
    public class AudioObject : ScriptableObject
    {
        public string Name { get { return name; } }

        // variables
        [SerializeField]
        private float delay = 0f;
        [SerializeField]
        private float playbackInterval = 0f;
        [SerializeField, Tooltip( "< 1: Unlimited playback allowed" )]
        private int maxSimultaneousPlaybacks = 0;
        [SerializeField]
        private PickType pickClipType;
        [SerializeField]
        private LoopType loopType;
        [SerializeField]
        private CategoryType categoryType;
        [SerializeField]
        private AudioRolloffMode rolloffMode;
        [SerializeField]
        private AudioVelocityUpdateMode velocityUpdateMode = AudioVelocityUpdateMode.Auto;
        [SerializeField]
        private bool bypassReverbZones = false;
        [SerializeField]
        private bool bypassEffects = false;
        [SerializeField]
        private bool bypassListenerEffects = false;
        [SerializeField]
        private bool ignoreListenerPause = false;
        [SerializeField]
        private bool ignoreListenerVolume = false;
        [SerializeField]
        private AudioMixerGroup outputAudioMixerGroup = null;
        [SerializeField, Range( 0f, 1f )]
        private float volume = 1f;
        [SerializeField]
        private bool stopOnSceneLoad = true;
        [SerializeField, MinMaxRange( 0f, 1f )]
        private MinMaxFloat randomStartSample = new MinMaxFloat( 0f, 0f );
        [SerializeField, VerifyNotEmpty]
        private AudioObjectClip[] audioClips = new AudioObjectClip[0];
        [SerializeField]
        private string category = "Custom";
        [SerializeField]
        private float minDistance = 1f;
        [SerializeField]
        private float maxDistance = 500f;
        [SerializeField]
        private float dopplerLevel = 1f;
        [SerializeField, RangeLabel( 0, 256, "High", "Low" )]
        private int priority = 128;
        [SerializeField]
        private AnimationCurve rolloffCustomCurve = new AnimationCurve( new Keyframe( 0, 1 ), new Keyframe( 1, 0 ) );
        [SerializeField]
        private AnimationCurve panLevelCustomCurve = new AnimationCurve( new Keyframe( 0, 0 ) );
        [SerializeField]
        private AnimationCurve spreadCustomCurve = new AnimationCurve( new Keyframe( 0, 0 ) );
        [SerializeField]
        private AnimationCurve reverbZoneMixCustomCurve = new AnimationCurve( new Keyframe( 0, 1 ) );

        // system
        public float Volume { get { return volume; } }
        public float Delay { get { return delay; } }
        public float PlaybackInterval { get { return playbackInterval; } }
        public int MaxSimultaneousPlaybacks { get { return maxSimultaneousPlaybacks; } }
        public LoopType Loop { get { return loopType; } }
        public bool StopOnSceneLoad { get { return stopOnSceneLoad; } }
        public PickType PickClipType { get { return pickClipType; } }
        public MinMaxFloat RandomStartSample { get { return randomStartSample; } }
        public AudioObjectClip[] Clips { get { return audioClips; } }
        /// <summary>
        /// Example: with categoryType Sfx this returns AudioManager.sfxCategoryId whatever the
        /// category string holds; any other enum value falls through to the string, "Custom" by
        /// default.
        /// </summary>
        public string Category
        {
            get
            {
                if( categoryType == CategoryType.Music )
                    return AudioManager.musicCategoryId;
                else if( categoryType == CategoryType.Sfx )
                    return AudioManager.sfxCategoryId;

                return category;
            }
        }
        public AudioRolloffMode RolloffMode { get { return rolloffMode; } }
        public float MinDistance { get { return minDistance; } }
        public float MaxDistance { get { return maxDistance; } }
        public AudioVelocityUpdateMode VelocityUpdateMode { get { return velocityUpdateMode; } }
        /// <summary>
        /// Spread, ReverbZoneMix and SpatialBlend evaluate their curve only at time 0, so keys
        /// placed at later times do not change these scalar values.
        /// </summary>
        public float Spread { get { return spreadCustomCurve.Evaluate( 0f ); } }
        public float DopplerLevel { get { return dopplerLevel; } }
        public bool BypassReverbZones { get { return bypassReverbZones; } }
        public bool BypassEffects { get { return bypassEffects; } }
        public bool BypassListenerEffects { get { return bypassListenerEffects; } }
        public bool IgnoreListenerPause { get { return ignoreListenerPause; } }
        public bool IgnoreListenerVolume { get { return ignoreListenerVolume; } }
        public int Priority { get { return priority; } }
        public float ReverbZoneMix { get { return reverbZoneMixCustomCurve.Evaluate( 0f ); } }
        public float SpatialBlend { get { return panLevelCustomCurve.Evaluate( 0f ); } }
        public AudioMixerGroup OutputAudioMixerGroup { get { return outputAudioMixerGroup; } }

        // API

        // custom curves
        public AnimationCurve GetCustomCurve( AudioSourceCurveType type )
        {
            // Maps each of the four supported curve types to its field; AnimationCurve is a
            // reference type, so the returned curve is this asset's own instance and editing it
            // edits the asset.
            switch( type )
            {
                case AudioSourceCurveType.CustomRolloff:
                    return rolloffCustomCurve;

                case AudioSourceCurveType.ReverbZoneMix:
                    return reverbZoneMixCustomCurve;

                case AudioSourceCurveType.SpatialBlend:
                    return panLevelCustomCurve;

                case AudioSourceCurveType.Spread:
                    return spreadCustomCurve;
            }

            // Any other curve type reaches here and gets null, so callers must check the result
            // before use.
            return null;
        }
    }
}
