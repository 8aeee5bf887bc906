namespace elbeRo.StateMachine.Actions.Animator.Parameters {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <summary>
    /// Set the value of a integer parameter
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set Int")]
    public sealed class SetInt : AbstractAnimatorParameterAction {
        [SerializeField]
        private IntParameter value = 0;

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        protected override void PerformAction(Animator animator) {
            animator.SetInteger(parameterNameHash, value);
        }
    }
}
