/*
 * Copies the Animator's target rotation, set by its last SetTarget call, into the referenced
 * quaternion parameter. It runs on entry and, with everyFrame set, on each update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get Target Rotation")]
    public sealed class GetTargetRotation : AbstractAnimatorAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private QuaternionParameter targetRotation;

        /// <summary>
        /// Refresh on each update if the target may be set again while the state runs.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            targetRotation.Value = animator.targetRotation;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                targetRotation.Value = animator.targetRotation;
            }
        }
    }
}
