/*
 * Writes a quaternion parameter to the animator's body center-of-mass rotation on state entry.
 * When everyFrame is set, it writes it again on every update.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;
    using Animator = UnityEngine.Animator;

    /// <summary>
    /// The rotation of the body center of mass
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set Body Rotation")]
    public sealed class SetBodyRotation : AbstractAnimatorAction {
        [SerializeField]
        private QuaternionParameter bodyRotation;
        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter() {
            base.OnStateEnter();

            animator.bodyRotation = bodyRotation;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();

            // Writing again on each update keeps the rotation on the parameter's latest value.
            // With everyFrame false, only the value at entry is applied.
            if (everyFrame) {
                animator.bodyRotation = bodyRotation;
            }
        }
    }
}
