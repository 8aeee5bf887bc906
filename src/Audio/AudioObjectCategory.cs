/*
 * Describes one named audio category: its serialized designer volume, ducking volume and the
 * AudioObjects in it, plus a player volume and mute flag kept in PlayerPrefsManager. Both player
 * settings use keys built from the category name and are cached after the first read, while
 * setters save at once. FinalVolume multiplies the three volumes.
 */
#pragma warning disable 0414
using elbeRo.Platform;
using System;
using UnityEngine;

namespace elbeRo.Audio
{
    [Serializable]
    public class AudioObjectCategory
    {
        // variables
        [SerializeField]
        private string name;
        [SerializeField, Range( 0, 1 )]
        private float volume = 1f;
        [SerializeField, Range( 0, 1 ), HideInInspector]
        private float duckingVolume = 1f;
        [SerializeField]
        private AudioObject[] audioObjects;

        // caching
        private string audioCategoryIsMutedName = null;
        private string audioCategoryVolumeName  = null;
        private float? cachedCategoryVolume = null;
        private bool? cachedIsMuted = null;

        public bool IsMuted
        {
            get
            {
                // The key is built from name on first use and reused afterwards; the setter builds
                // it too if it runs first.
                if( audioCategoryIsMutedName == null )
                    audioCategoryIsMutedName = "AudioCategoryIsMuted" + this.name;

                // Reads the stored flag once, default false; later reads use the cache, so values
                // written to the prefs by other code are not seen.
                if( cachedIsMuted == null )
                    cachedIsMuted = PlayerPrefsManager.GetBool( audioCategoryIsMutedName, false );

                return cachedIsMuted.Value;
            }
            set
            {
                if( audioCategoryIsMutedName == null )
                    audioCategoryIsMutedName = "AudioCategoryIsMuted" + this.name;

                PlayerPrefsManager.SetBool( audioCategoryIsMutedName, value );
                // Saves on every set, then updates the cache so the getter returns the new value
                // without another read.
                PlayerPrefsManager.Save();

                cachedIsMuted = value;
            }
        }
        public float Volume
        {
            get
            {
                if( audioCategoryVolumeName == null )
                    audioCategoryVolumeName = "AudioCategoryVolume" + this.name;

                // A player with no stored value gets 1.
                if( cachedCategoryVolume == null )
                    cachedCategoryVolume = PlayerPrefsManager.GetFloat( audioCategoryVolumeName, 1f );

                return cachedCategoryVolume.Value;
            }
            set
            {
                if( audioCategoryVolumeName == null )
                    audioCategoryVolumeName = "AudioCategoryVolume" + this.name;

                PlayerPrefsManager.SetFloat( audioCategoryVolumeName, value );
                PlayerPrefsManager.Save();

                cachedCategoryVolume = value;
            }
        }
        /// <summary>
        /// Example: player volume 0.5, serialized volume 0.8 and ducking 1 give 0.4; IsMuted is not
        /// part of this product.
        /// </summary>
        public float FinalVolume { get { return this.Volume * volume * this.DuckingVolume; } }
        public string Name { get { return name; } }
        public AudioObject[] AudioObjects { get { return audioObjects; } }

        /// <summary>
        /// Unlike Volume, ducking is not stored in the prefs; the setter changes only this
        /// instance's field.
        /// </summary>
        public float DuckingVolume { get => duckingVolume; set => duckingVolume = value; }

        // ctor
        public AudioObjectCategory() { }
        /// <summary>
        /// Sets the name from which the prefs keys are built.
        /// </summary>
        public AudioObjectCategory( string id )
        {
            name = id;
        }
    }
}
