/*
 * On state entry, stops the AudioObjectComponent held by the referenced object parameter. The
 * immediate flag is passed through, and null is given as the second argument to Stop.
 */
using elbeRo.Audio;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Audio
{
    [AddComponentMenu("Audio/Audio: Stop")]
    public sealed class StopAudio : AbstractAudioAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private ObjectParameter audio;

        [SerializeField]
        private bool immediate;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Both checks must pass before the cast: the bool conversion rejects a missing or
            // destroyed object, and the is check rejects other component types.
            if( audio.Value && audio.Value is AudioObjectComponent )
            {
                ((AudioObjectComponent)audio.Value).Stop( immediate, null );
            }
        }
    }
}
