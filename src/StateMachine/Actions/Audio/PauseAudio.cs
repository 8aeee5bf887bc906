/*
 * On state entry, pauses the AudioObjectComponent held by the referenced object parameter. If the
 * parameter is empty, destroyed or holds another type, it skips the call.
 */
using elbeRo.Audio;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Audio
{
    [AddComponentMenu("Audio/Audio: Pause")]
    public sealed class PauseAudio : AbstractAudioAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private ObjectParameter audio;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Unity's bool check rejects a missing object, and the is check rejects other types,
            // so the cast below is only reached for an AudioObjectComponent.
            if( audio.Value && audio.Value is AudioObjectComponent )
            {
                ((AudioObjectComponent)audio.Value).Pause();
            }
        }
    }
}
