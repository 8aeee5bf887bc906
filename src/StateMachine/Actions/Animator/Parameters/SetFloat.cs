namespace elbeRo.StateMachine.Actions.Animator.Parameters {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <summary>
    /// Set the value of a float parameter
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set Float")]
    public sealed class SetFloat : AbstractAnimatorParameterAction {
        [SerializeField]
        private FloatParameter value = 0.0f;

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        protected override void PerformAction(Animator animator) {
            animator.SetFloat(parameterNameHash, value);
        }
    }
}
