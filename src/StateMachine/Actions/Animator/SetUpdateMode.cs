/*
 * Sets the animator's update mode once, on state entry, from an AnimatorUpdateMode chosen in the
 * inspector.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using UnityEngine;

    [AddComponentMenu("Animator/Animator: Set Update Mode")]
    public sealed class SetUpdateMode : AbstractAnimatorAction {
        [SerializeField]
        private AnimatorUpdateMode updateMode;

        public override void OnStateEnter() {
            base.OnStateEnter();

            animator.updateMode = updateMode;
        }
    }
}
