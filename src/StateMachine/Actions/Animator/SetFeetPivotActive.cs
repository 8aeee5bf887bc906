/*
 * Writes a float parameter to the animator's feetPivotActive on state entry. When everyFrame is
 * set, it writes it again on every update.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;
    using Animator = UnityEngine.Animator;

    /// <summary>
    /// Sets the feet pivot 1 by default
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set Feet Pivot Active")]
    public sealed class SetFeetPivotActive : AbstractAnimatorAction {
        [SerializeField]
        private FloatParameter feetPivotActive;
        /// <summary>
        /// Defaults to false, so the pivot value is written only once, on entry, unless this is
        /// turned on.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter() {
            base.OnStateEnter();

            animator.feetPivotActive = feetPivotActive;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();

            if (everyFrame) {
                animator.feetPivotActive = feetPivotActive;
            }
        }
    }
}
