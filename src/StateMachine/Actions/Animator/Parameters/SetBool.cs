namespace elbeRo.StateMachine.Actions.Animator.Parameters {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <summary>
    /// Set the value of a bool parameter
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set Bool")]
    public sealed class SetBool : AbstractAnimatorParameterAction {
        [SerializeField]
        private BoolParameter value = true;

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        protected override void PerformAction(Animator animator) {
            animator.SetBool(parameterNameHash, value);
        }
    }
}
