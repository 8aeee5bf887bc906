/*
 * Writes a Vector3 parameter to the animator's root position on state entry. When everyFrame is
 * set, it writes it again on every update.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;
    using Animator = UnityEngine.Animator;

    /// <summary>
    /// The position of the character's root node.
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set Root Position")]
    public sealed class SetRootPosition : AbstractAnimatorAction {
        [SerializeField]
        private Vector3Parameter rootPosition;
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter() {
            base.OnStateEnter();

            animator.rootPosition = rootPosition;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();

            // Writing again on each update keeps the root on the parameter's latest value. With
            // everyFrame false, only the value at entry is applied.
            if (everyFrame) {
                animator.rootPosition = rootPosition;
            }
        }
    }
}
