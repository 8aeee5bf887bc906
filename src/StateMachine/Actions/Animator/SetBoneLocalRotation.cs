/*
 * Sets the local rotation of one humanoid bone from a quaternion parameter. The rotation is
 * applied on every OnAnimatorIK pass. When everyFrame is set, it is also applied on each state
 * update.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;
    using Animator = UnityEngine.Animator;

    /// <summary>
    /// Sets the local rotation of a human bone during a Monobehaviour.OnAnimatorIK() callback
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set Bone Local Rotation")]
    public sealed class SetBoneLocalRotation : AbstractAnimatorAction {
        /// <summary>
        /// Despite its name, this is the local rotation given to the bone chosen by boneId.
        /// </summary>
        [SerializeField]
        private QuaternionParameter bodyRotation;
        [SerializeField]
        private HumanBodyBones boneId;
        [SerializeField]
        private bool everyFrame;

        /// <summary>
        /// This runs on every IK pass regardless of everyFrame. The flag only adds the extra call
        /// during the update.
        /// </summary>
        public override void OnAnimatorIK(int layer) {
            base.OnAnimatorIK(layer);

            animator.SetBoneLocalRotation(boneId, bodyRotation);
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();

            if (everyFrame) {
                animator.SetBoneLocalRotation(boneId, bodyRotation);
            }
        }
    }
}
