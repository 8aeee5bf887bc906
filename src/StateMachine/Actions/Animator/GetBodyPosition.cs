/*
 * Copies the Animator's body mass center position into the referenced Vector3 parameter on entry,
 * and again on each update while everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get Body Position")]
    public sealed class GetBodyPosition : AbstractAnimatorAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter bodyPosition;

        /// <summary>
        /// When false, the parameter keeps the value read on entry for the rest of the state.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            bodyPosition.Value = animator.bodyPosition;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                bodyPosition.Value = animator.bodyPosition;
            }
        }
    }
}
