using elbeRo.Pooling;
using elbeRo.Singleton;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace elbeRo.Audio
{
    /// <summary>
    /// Plays AudioObjects: each playback is an AudioObjectComponent taken from the pool, placed at a transform (and
    /// following it) or under the manager. Keeps the categories, whose volume, mute and ducking apply to what plays
    /// in them. Refuses a play past the AudioObject's simultaneous limit or within its playback interval, and stops
    /// the playbacks of AudioObjects set to stop on scene load when a scene is loaded in single mode.
    /// </summary>
    [AddComponentMenu( "elbeRo/Audio/Audio: AudioManager" )]
    public class AudioManager : MonoBehaviourSingleton<AudioManager>
    {
        public const string musicCategoryId = "Music";
        public const string sfxCategoryId = "Sfx";

        private class Ducking
        {
            public AnimationCurve curve;
            public float startTime;
        }

        // variables
        [SerializeField]
        private List<AudioObjectCategory> categories = new List<AudioObjectCategory>();

        private GameObject audioObjectPrefab;
        private readonly Dictionary<AudioObject, int> lastClipIndex = new Dictionary<AudioObject, int>();
        private readonly Dictionary<AudioObjectCategory, Ducking> duckings = new Dictionary<AudioObjectCategory, Ducking>();
        private readonly Dictionary<AudioObject, float> lastPlayTime = new Dictionary<AudioObject, float>();
        private readonly HashSet<AudioObjectComponent> playbacks = new HashSet<AudioObjectComponent>();

        // API
        public static AudioObjectComponent Play( AudioObject audioObject, Transform parent )
        {
            if( !audioObject || audioObject.Clips.Length == 0 )
                return null;

            return Instance.PlayAudioObject( audioObject, parent );
        }

        public static void Mute( string category, bool mute )
        {
            Instance.GetCategory( category ).IsMuted = mute;
        }

        /// <summary>Sets the category's ducking volume to the curve's value over time, from now until the curve's end.</summary>
        public void DuckCategory( string category, AnimationCurve duckingCurve )
        {
            duckings[GetCategory( category )] = new Ducking { curve = duckingCurve, startTime = Time.unscaledTime };
        }

        internal AudioObjectCategory GetCategory( string id )
        {
            AudioObjectCategory category = categories.Find( c => c.Name == id );
            if( category == null )
            {
                category = new AudioObjectCategory( id );
                categories.Add( category );
            }
            return category;
        }

        /// <summary>Picks a clip by the clips' probabilities, leaving out the one at skip.</summary>
        internal static int PickRandomClip( AudioObjectClip[] clips, int skip )
        {
            float total = 0f;
            for( int i = 0; i < clips.Length; i++ )
            {
                if( i != skip )
                    total += clips[i].probability;
            }

            int index = skip == 0 && clips.Length > 1 ? 1 : 0;
            float pick = Random.value * total;
            for( int i = 0; i < clips.Length; i++ )
            {
                if( i == skip || clips[i].probability <= 0f )
                    continue;

                index = i;
                pick -= clips[i].probability;
                if( pick <= 0f )
                    break;
            }
            return index;
        }

        // system
        protected override void Awake()
        {
            base.Awake();
            SceneManager.sceneLoaded += OnSceneLoaded;
        }

        private void OnDestroy()
        {
            SceneManager.sceneLoaded -= OnSceneLoaded;
        }

        private void OnSceneLoaded( Scene scene, LoadSceneMode mode )
        {
            playbacks.RemoveWhere( p => !p );
            if( mode != LoadSceneMode.Single )
                return;

            foreach( AudioObjectComponent playback in playbacks.ToArray() )
            {
                if( playback.AudioObject && playback.AudioObject.StopOnSceneLoad )
                    playback.Stop( true );
            }
        }

        private AudioObjectComponent PlayAudioObject( AudioObject audioObject, Transform parent )
        {
            float last;
            if( lastPlayTime.TryGetValue( audioObject, out last ) && Time.unscaledTime - last < audioObject.PlaybackInterval )
                return null;
            if( audioObject.MaxSimultaneousPlaybacks > 0 && playbacks.Count( p => p && p.AudioObject == audioObject ) >= audioObject.MaxSimultaneousPlaybacks )
                return null;

            lastPlayTime[audioObject] = Time.unscaledTime;
            if( !audioObjectPrefab )
            {
                audioObjectPrefab = new GameObject( "AudioObject" );
                audioObjectPrefab.SetActive( false );
                audioObjectPrefab.transform.SetParent( cachedTransform, false );
                audioObjectPrefab.AddComponent<AudioSource>();
                audioObjectPrefab.AddComponent<AudioObjectComponent>();
            }

            Transform at = parent ? parent : cachedTransform;
            GameObject instance = GameObjectPool.Instantiate( audioObjectPrefab, at, at.position, at.rotation );
            instance.SetActive( true );

            AudioObjectComponent component = instance.GetComponent<AudioObjectComponent>();
            playbacks.Add( component );
            component.Play( audioObject, GetCategory( audioObject.Category ), PickClip( audioObject ) );
            return component;
        }

        private int PickClip( AudioObject audioObject )
        {
            AudioObjectClip[] clips = audioObject.Clips;
            int last;
            bool played = lastClipIndex.TryGetValue( audioObject, out last );
            int index = 0;
            switch( audioObject.PickClipType )
            {
                case PickType.Sequence:
                    index = played ? ( last + 1 ) % clips.Length : Random.Range( 0, clips.Length );
                    break;

                case PickType.LoopStartingWithFirst:
                    index = played ? ( last + 1 ) % clips.Length : 0;
                    break;

                case PickType.Random:
                    index = PickRandomClip( clips, -1 );
                    break;

                case PickType.RandomNotTwice:
                    index = PickRandomClip( clips, played && clips.Length > 1 ? last : -1 );
                    break;
            }

            lastClipIndex[audioObject] = index;
            return index;
        }

        private void Update()
        {
            foreach( AudioObjectCategory category in new List<AudioObjectCategory>( duckings.Keys ) )
            {
                Ducking ducking = duckings[category];
                float time = Time.unscaledTime - ducking.startTime;
                category.DuckingVolume = ducking.curve.Evaluate( time );

                if( ducking.curve.length == 0 || time >= ducking.curve[ducking.curve.length - 1].time )
                    duckings.Remove( category );
            }
        }
    }
}
