/*
 * Copies the humanoid rig's scale from the Animator into the referenced float parameter on entry,
 * and again on each update while everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get Human Scale")]
    public sealed class GetHumanScale : AbstractAnimatorAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter humanScale;

        /// <summary>
        /// Left off, the read happens only once per state entry, and the parameter keeps that
        /// value.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            humanScale.Value = animator.humanScale;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                humanScale.Value = animator.humanScale;
            }
        }
    }
}
