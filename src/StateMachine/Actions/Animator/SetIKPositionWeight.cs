namespace elbeRo.StateMachine.Actions.Animator {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;
    using Animator = UnityEngine.Animator;

    /// <summary>
    /// Sets the translative weight of an IK goal (0 = at the original animation before IK, 1 = at the goal).
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set IK Position Weight")]
    public sealed class SetIKPositionWeight : AbstractAnimatorAction {
        [SerializeField]
        [Tooltip("The AvatarIKGoal that is set.")]
        private AvatarIKGoal goal;
        [SerializeField]
        [Tooltip("The translative weight.")]
        private FloatParameter weight;

        public override void OnAnimatorIK(int layer) {
            base.OnAnimatorIK(layer);

            animator.SetIKPositionWeight(goal, weight);
        }
    }
}
