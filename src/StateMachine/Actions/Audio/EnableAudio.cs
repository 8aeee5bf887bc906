/*
 * Pauses or resumes an AudioObjectComponent according to a bool parameter. On entry it finds and
 * caches the component and applies the flag. When everyFrame is set, it applies the flag again on
 * each state update, so later changes to the parameter take effect while the state is active.
 */
using elbeRo.Audio;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Audio
{
    [AddComponentMenu("Audio/Audio: Enable")]
    public sealed class EnableAudio : AbstractAudioAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private ObjectParameter     audio;

        /// <summary>
        /// Cached on entry and reused by OnStateUpdated. It is not looked up again, so a change to
        /// the audio parameter mid-state has no effect until the next entry.
        /// </summary>
        private AudioObjectComponent audioComponent;

        [SerializeField]
        private BoolParameter       enable      = true;

        [SerializeField]
        private bool                everyFrame  = true;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            audioComponent = audio.Value as AudioObjectComponent;
            if( audioComponent )
            {
                if( enable.Value )
                {
                    audioComponent.Continue();
                }
                else
                {
                    audioComponent.Pause();
                }
            }
        }

        public override void OnStateUpdated()
        {
            // When everyFrame is set, Continue or Pause is called on every update, even if the
            // flag has not changed since the last one.
            if( everyFrame && audioComponent )
            {
                if( enable.Value )
                {
                    audioComponent.Continue();
                }
                else
                {
                    audioComponent.Pause();
                }
            }
        }
    }
}
