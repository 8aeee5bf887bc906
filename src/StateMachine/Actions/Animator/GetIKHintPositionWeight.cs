/*
 * Reads the position weight of the chosen IK hint, from 0 to 1, into the referenced float
 * parameter on entry and, while everyFrame is set, on each update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get IK Hint Position Weight")]
    public sealed class GetIKHintPositionWeight : AbstractAnimatorAction
    {
        [SerializeField]
        [Tooltip("The AvatarIKHint that is set.")]
        private AvatarIKHint hint;

        /// <summary>
        /// Receives the weight: 0 leaves the animated pose, and 1 uses the hint fully.
        /// </summary>
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter weight;

        /// <summary>
        /// Off keeps the value read on entry.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            weight.Value = animator.GetIKHintPositionWeight(hint);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                weight.Value = animator.GetIKHintPositionWeight(hint);
            }
        }
    }

}
