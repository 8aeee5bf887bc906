/*
 * Sets the world-space position of an IK hint, for example an elbow or knee, from a Vector3
 * parameter. The position is set on state entry and, when everyFrame is set, again on every
 * update.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using Attributes;
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;
    using Animator = UnityEngine.Animator;

    /// <summary>
    /// Sets the position of an IK hint.
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set IK Hint Position")]
    public sealed class SetIKHintPosition : AbstractAnimatorAction {
        [SerializeField]
        [Tooltip("The AvatarIKHint that is set.")]
        private AvatarIKHint hint;
        /// <summary>
        /// Restricted to a parameter reference, so the position comes from a shared parameter that
        /// other actions can change between updates.
        /// </summary>
        [SerializeField]
        [Tooltip("The hint position in world space.")]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter position;
        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter() {
            base.OnStateEnter();

            animator.SetIKHintPosition(hint, position);
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();

            // When everyFrame is set, the hint follows the parameter as it changes. Otherwise it
            // keeps the position read on entry.
            if (everyFrame) {
                animator.SetIKHintPosition(hint, position);
            }
        }
    }
}
