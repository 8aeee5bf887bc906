/*
 * Reads the Animator's feetPivotActive blend, a value from 0 to 1, into the referenced float
 * parameter on entry, and again on each update when everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get Feet Pivot Active")]
    public sealed class GetFeetPivotActive : AbstractAnimatorAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter feetPivotActive;
        /// <summary>
        /// Without it, later changes to the blend are not seen until the state is entered again.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            feetPivotActive.Value = animator.feetPivotActive;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                feetPivotActive.Value = animator.feetPivotActive;
            }
        }
    }
}
