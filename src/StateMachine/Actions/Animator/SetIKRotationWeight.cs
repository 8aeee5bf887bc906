namespace elbeRo.StateMachine.Actions.Animator {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;
    using Animator = UnityEngine.Animator;

    /// <summary>
    /// Sets the rotational weight of an IK goal (0 = rotation before IK, 1 = rotation at the IK goal).
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set IK Rotation Weight")]
    public sealed class SetIKRotationWeight : AbstractAnimatorAction {
        [SerializeField]
        [Tooltip("The AvatarIKGoal that is set.")]
        private AvatarIKGoal goal;
        [SerializeField]
        [Tooltip("The rotational weight.")]
        private FloatParameter weight;

        public override void OnAnimatorIK(int layer) {
            base.OnAnimatorIK(layer);

            animator.SetIKRotationWeight(goal, weight);
        }
    }
}
