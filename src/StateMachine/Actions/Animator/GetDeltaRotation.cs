/*
 * Copies the Animator's rotation change over the last evaluated frame into the referenced
 * quaternion parameter on entry, and again on each update when everyFrame is true.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get Delta Rotation")]
    public sealed class GetDeltaRotation : AbstractAnimatorAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private QuaternionParameter deltaRotation;

        /// <summary>
        /// Leave this on to track the per-frame change; with it off, only the first frame's delta
        /// is kept.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            deltaRotation.Value = animator.deltaRotation;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                deltaRotation.Value = animator.deltaRotation;
            }
        }
    }
}
