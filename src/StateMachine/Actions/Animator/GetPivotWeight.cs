/*
 * Copies the Animator's pivot weight into the referenced float parameter on entry and, while
 * everyFrame is set, on each update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get Pivot Weight")]
    public sealed class GetPivotWeight : AbstractAnimatorAction
    {
        /// <summary>
        /// 0 puts the pivot at the left foot, 1 at the right foot, and 0.5 midway between them.
        /// </summary>
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter pivotWeight;

        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            pivotWeight.Value = animator.pivotWeight;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                pivotWeight.Value = animator.pivotWeight;
            }
        }
    }
}
