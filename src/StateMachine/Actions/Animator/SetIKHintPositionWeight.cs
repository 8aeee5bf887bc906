/*
 * Sets how strongly an IK hint pulls the limb, from a float parameter. The weight is set on state
 * entry and, when everyFrame is set, again on every update.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using Attributes;
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;
    using Animator = UnityEngine.Animator;

    /// <summary>
    /// Sets the translative weight of an IK hint (0 = at the original animation before IK, 1 = at the hint).
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set IK Hint Position Weight")]
    public sealed class SetIKHintPositionWeight : AbstractAnimatorAction {
        [SerializeField]
        [Tooltip("The AvatarIKHint that is set.")]
        private AvatarIKHint hint;
        /// <summary>
        /// Restricted to a parameter reference, so the weight can be driven by other actions. For
        /// example, a value that ramps from 0 to 1 over several updates fades the hint in when
        /// everyFrame is on.
        /// </summary>
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter weight;
        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter() {
            base.OnStateEnter();

            animator.SetIKHintPositionWeight(hint, weight);
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();

            // Without everyFrame, any later change to the weight parameter has no effect while
            // this state is active.
            if (everyFrame) {
                animator.SetIKHintPositionWeight(hint, weight);
            }
        }
    }
}
