namespace elbeRo.StateMachine.Actions.Animator {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;
    using Animator = UnityEngine.Animator;

    /// <summary>
    /// Sets the enabled state of root motion in the current rig
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set Apply Root Motion")]
    public sealed class SetApplyRootMotion : AbstractAnimatorAction {
        [SerializeField]
        private BoolParameter applyRootMotion;

        public override void OnStateEnter() {
            base.OnStateEnter();

            animator.applyRootMotion = applyRootMotion;
        }
    }
}
