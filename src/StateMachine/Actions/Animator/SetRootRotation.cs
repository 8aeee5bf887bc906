/*
 * Writes a quaternion parameter to the animator's root rotation on state entry. When everyFrame is
 * set, it writes it again on every update.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;
    using Animator = UnityEngine.Animator;

    /// <summary>
    /// The rotation of the character's root node.
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set Root Rotation")]
    public sealed class SetRootRotation : AbstractAnimatorAction {
        [SerializeField]
        private QuaternionParameter rootRotation;
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter() {
            base.OnStateEnter();

            animator.rootRotation = rootRotation;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();

            // Writing again on each update keeps the root on the parameter's latest rotation. With
            // everyFrame false, only the value at entry is applied.
            if (everyFrame) {
                animator.rootRotation = rootRotation;
            }
        }
    }
}
