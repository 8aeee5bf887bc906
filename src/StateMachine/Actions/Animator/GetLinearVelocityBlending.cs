/*
 * Copies whether the Animator blends linear velocity into the referenced bool parameter on entry,
 * and on each update while everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get Linear Velocity Blending")]
    public sealed class GetLinearVelocityBlending : AbstractAnimatorAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private BoolParameter linearVelocityBlending;

        /// <summary>
        /// Turn on to catch changes made by other actions while this state runs.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            linearVelocityBlending.Value = animator.linearVelocityBlending;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                linearVelocityBlending.Value = animator.linearVelocityBlending;
            }
        }
    }
}
