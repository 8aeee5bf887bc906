/*
 * Copies the Animator's target position, the point set by its last SetTarget call, into the
 * referenced Vector3 parameter. It runs on entry and, with everyFrame set, on each update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get Target Position")]
    public sealed class GetTargetPosition : AbstractAnimatorAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter targetPosition;

        /// <summary>
        /// Refresh on each update if the target may be set again while the state runs.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            targetPosition.Value = animator.targetPosition;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                targetPosition.Value = animator.targetPosition;
            }
        }
    }
}
