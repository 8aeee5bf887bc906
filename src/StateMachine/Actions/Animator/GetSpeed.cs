/*
 * Copies the Animator's playback speed multiplier into the referenced float parameter on entry,
 * and again on each update while everyFrame is set. A value of 1 is normal speed.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get Speed")]
    public sealed class GetSpeed : AbstractAnimatorAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter speed;

        /// <summary>
        /// Off keeps the speed read on entry.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            speed.Value = animator.speed;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                speed.Value = animator.speed;
            }
        }
    }

}
