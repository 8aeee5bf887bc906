/*
 * Takes the animator out of recording mode once, on state entry.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using UnityEngine;

    /// <summary>
    /// Stops animator record mode.
    /// </summary>
    [AddComponentMenu("Animator/Animator: Stop Recording")]
    public sealed class StopRecording : AbstractAnimatorAction {

        public override void OnStateEnter() {
            base.OnStateEnter();

            animator.StopRecording();
        }
    }
}
