namespace elbeRo.StateMachine.Actions.Animator {
    using UnityEngine;

    /// <summary>
    /// Stop playing and sets the time position to zero.
    /// </summary>
    [AddComponentMenu("Animator/Animator: Stop")]
    public sealed class Stop : AbstractAnimatorAction {

        public override void OnStateEnter() {
            base.OnStateEnter();

            if (animator) {
                animator.StopPlayback();
            }
        }
    }
}
