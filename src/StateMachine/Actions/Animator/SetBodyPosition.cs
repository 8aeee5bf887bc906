/*
 * Writes a Vector3 parameter to the animator's body center-of-mass position on state entry. When
 * everyFrame is set, it writes it again on every update.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;
    using Animator = UnityEngine.Animator;

    /// <summary>
    /// The position of the body center of mass
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set Body Position")]
    public sealed class SetBodyPosition : AbstractAnimatorAction {
        [SerializeField]
        private Vector3Parameter bodyPosition;
        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter() {
            base.OnStateEnter();

            animator.bodyPosition = bodyPosition;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();

            // Writing again on each update keeps the body on the parameter's latest value. With
            // everyFrame false, only the value at entry is applied.
            if (everyFrame) {
                animator.bodyPosition = bodyPosition;
            }
        }
    }
}
