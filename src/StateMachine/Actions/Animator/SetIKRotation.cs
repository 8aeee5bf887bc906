/*
 * Sets the rotation of an IK goal from a quaternion parameter. The rotation is sent again on every
 * OnAnimatorIK pass, so changes to the parameter take effect on the next pass.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;
    using Animator = UnityEngine.Animator;

    /// <summary>
    /// Sets the rotation of an IK goal.
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set IK Rotation")]
    public sealed class SetIKRotation : AbstractAnimatorAction {
        [SerializeField]
        [Tooltip("The AvatarIKGoal that is set.")]
        private AvatarIKGoal goal;
        [SerializeField]
        [Tooltip("The rotation to set.")]
        private QuaternionParameter rotation;

        public override void OnAnimatorIK(int layer) {
            base.OnAnimatorIK(layer);

            animator.SetIKRotation(goal, rotation);
        }
    }
}
