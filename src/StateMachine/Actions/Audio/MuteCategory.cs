/*
 * On state entry, calls the static AudioManager.Mute with the configured category name and flag,
 * muting the category when mute is true and unmuting it when false.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Audio
{
    [AddComponentMenu("Audio/Audio: Mute Category")]
    public sealed class MuteCategory : AbstractAudioAction
    {
        [SerializeField]
        private string category;

        [SerializeField]
        private bool mute;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            elbeRo.Audio.AudioManager.Mute( category, mute );
        }
    }
}
