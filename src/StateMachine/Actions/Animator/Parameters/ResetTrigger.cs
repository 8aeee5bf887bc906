namespace elbeRo.StateMachine.Actions.Animator.Parameters {
    using UnityEngine;

    /// <summary>
    /// Reset the trigger to false
    /// </summary>
    [AddComponentMenu("Animator/Animator: Reset Trigger")]
    public sealed class ResetTrigger : AbstractAnimatorParameterAction {

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        protected override void PerformAction(Animator animator) {
            animator.ResetTrigger(parameterNameHash);
        }
    }
}
