/*
 * Serializable settings for one clip of an audio object: the clip, fixed and random delay, pan,
 * fades, volume, pitch and a play probability, with each value's allowed range set by its
 * inspector attribute.
 */
using elbeRo.Attributes;
using elbeRo.General;
using System;
using UnityEngine;
using UnityEngine.Serialization;

namespace elbeRo.Audio {

    [Serializable]
    public class AudioObjectClip {
        [HideInInspector]
        public string name;

        [AudioClipControl]
        public AudioClip clip;
        public float delay;
        [Range(-1, 1)] public float pan;

        public float fadeIn;
        public float fadeOut;

        [Range(0, 1)]
        public float volume = 1f;

        [MinMaxRange(0, 1)]
        public MinMaxFloat randomVolume = new MinMaxFloat();

        [MinMaxRange(0, 60)]
        public MinMaxFloat randomDelay = new MinMaxFloat();

        /// <summary>
        /// FormerlySerializedAs lets data saved under the given earlier field name still load into
        /// probability.
        /// </summary>
        [Range(0, 1)]
        [FormerlySerializedAs("propability")]
        public float probability = 1f;

        [Range(-3, 3)]
        public float pitch = 1f;

        [MinMaxRange(-3, 3)]
        public MinMaxFloat randomPitch = new MinMaxFloat();

    }

}
