/*
 * On state entry, stops the AudioObjectSource found on the target object, passing the immediately
 * flag through to Stop. It does nothing when no source was found.
 */
using UnityEngine;
using elbeRo.StateMachine.Attributes;
using elbeRo.StateMachine.Parameters;
using elbeRo.Audio;

namespace elbeRo.StateMachine.Actions.Audio
{
    [AddComponentMenu("Audio/Source/Stop")]
    public sealed class AudioSourceStop : AbstractAudioObjectSourceAction
    {
        /// <summary>
        /// Passed straight to AudioObjectSource.Stop.
        /// </summary>
        [SerializeField]
        private bool immediately;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void
        OnStateEnter()
        {
            base.OnStateEnter();

            if( source )
            {
                source.Stop( immediately );
            }
        }
    }
}
