/*
 * On state entry, tells the AudioObjectSource found on the target object to play the AudioObject
 * held by the audioObject parameter.
 */
using UnityEngine;
using elbeRo.StateMachine.Attributes;
using elbeRo.StateMachine.Parameters;
using elbeRo.Audio;

namespace elbeRo.StateMachine.Actions.Audio
{
    [AddComponentMenu("Audio/Source/Play")]
    public sealed class AudioSourcePlay : AbstractAudioObjectSourceAction
    {
        /// <summary>
        /// The attribute limits the parameter's object type to AudioObject.
        /// </summary>
        [SerializeField]
        [Parameter(ClassType = typeof(AudioObject))]
        private ObjectParameter audioObject;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void
        OnStateEnter()
        {
            base.OnStateEnter();

            if( source )
            {
                // The as cast gives null when the parameter holds something other than an
                // AudioObject. That null is still passed to Play.
                source.Play( audioObject.Value as AudioObject );
            }
        }
    }
}
