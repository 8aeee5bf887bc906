namespace elbeRo.StateMachine.Actions.Animator.Parameters {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <summary>
    /// Abstract action that runs from Animator
    /// </summary>
    public abstract class AbstractAnimatorParameterAction : AbstractAnimatorAction {
        /// <summary>
        /// Parameter ID
        /// </summary>
        [SerializeField]
        protected StringParameter parameterName;
        /// <summary>
        /// Execute the action every frame
        /// </summary>
        [SerializeField]
        private bool everyFame = false;
        /// <summary>
        /// The parameter hash id
        /// </summary>
        protected int parameterNameHash = -1;

        public override void OnStateEnter() {
            base.OnStateEnter();

            parameterNameHash = Animator.StringToHash(parameterName.Value);

            if (animator) {
                PerformAction(animator);
            }
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();

            if (everyFame) {
                if (animator) {
                    PerformAction(animator);
                }
            }
        }

        /// <summary>
        /// Perform the animator action
        /// </summary>
        /// <param name="animator">The animator</param>
        protected virtual void PerformAction(Animator animator) { }
    }
}
