/*
 * Copies the Animator's current pivot point position into the referenced Vector3 parameter on
 * entry and, when everyFrame is set, on each update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get Pivot Position")]
    public sealed class GetPivotPosition : AbstractAnimatorAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter pivotPosition;

        /// <summary>
        /// The pivot moves with the animation, so leave this on to keep the parameter current.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            pivotPosition.Value = animator.pivotPosition;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                pivotPosition.Value = animator.pivotPosition;
            }
        }
    }
}
