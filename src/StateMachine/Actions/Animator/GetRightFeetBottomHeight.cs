/*
 * Copies the Animator's right foot bottom height into the referenced float parameter on entry and,
 * with everyFrame set, on each update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get Right Feet Bottom Height")]
    public sealed class GetRightFeetBottomHeight : AbstractAnimatorAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter bottomHeight;

        /// <summary>
        /// Off by default, which leaves the value read on entry in place for the whole state, even
        /// if the Animator reports a different height later on.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            bottomHeight.Value = animator.rightFeetBottomHeight;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                bottomHeight.Value = animator.rightFeetBottomHeight;
            }
        }
    }
}
