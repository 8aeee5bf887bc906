/*
 * Copies the Animator's stabilizeFeet flag into the referenced bool parameter on entry, and again
 * on each update while everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get Stabilize Feet")]
    public sealed class GetStabilizeFeet : AbstractAnimatorAction
    {
        /// <summary>
        /// Overwritten with true or false each time the flag is read.
        /// </summary>
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private BoolParameter stabilizeFeet;

        /// <summary>
        /// Turn on to see changes to the flag made after entry.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            stabilizeFeet.Value = animator.stabilizeFeet;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                stabilizeFeet.Value = animator.stabilizeFeet;
            }
        }
    }
}
