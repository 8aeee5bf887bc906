namespace elbeRo.StateMachine.Actions.Animator.Parameters {
    using UnityEngine;

    /// <summary>
    /// Set the trigger parameter value to true
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set Trigger")]
    public sealed class SetTrigger : AbstractAnimatorParameterAction {

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        protected override void PerformAction(Animator animator) {
            animator.SetTrigger(parameterNameHash);
        }
    }
}
