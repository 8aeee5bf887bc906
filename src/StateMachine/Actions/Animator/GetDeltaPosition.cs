/*
 * Copies the Animator's delta position from the last evaluated frame into the referenced Vector3
 * parameter on entry, and on each update while everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get Delta Position")]
    public sealed class GetDeltaPosition : AbstractAnimatorAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter deltaPosition;

        /// <summary>
        /// Because the delta covers a single frame, a value read only on entry goes stale after
        /// that frame.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            deltaPosition.Value = animator.deltaPosition;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                deltaPosition.Value = animator.deltaPosition;
            }
        }
    }
}
