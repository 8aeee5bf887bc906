/*
 * Copies the Animator's velocity from the last evaluated frame into the referenced Vector3
 * parameter on entry, and again on each update while everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get Velocity")]
    public sealed class GetVelocity : AbstractAnimatorAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter velocity;

        /// <summary>
        /// Off leaves the single-frame reading taken on entry in place.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            velocity.Value = animator.velocity;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                velocity.Value = animator.velocity;
            }
        }
    }
}
