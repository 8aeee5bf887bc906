/*
 * Puts the animator into playback mode once, on state entry, with no parameters.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using UnityEngine;

    /// <summary>
    /// Starts the animator playback mode.
    /// </summary>
    [AddComponentMenu("Animator/Animator: Start Playback")]
    public sealed class StartPlayback : AbstractAnimatorAction {

        public override void OnStateEnter() {
            base.OnStateEnter();

            animator.StartPlayback();
        }
    }
}
