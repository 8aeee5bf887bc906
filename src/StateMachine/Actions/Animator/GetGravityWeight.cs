/*
 * Copies the Animator's gravity weight into the referenced float parameter on entry and, while
 * everyFrame is set, on each update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get Gravity Weight")]
    public sealed class GetGravityWeight : AbstractAnimatorAction
    {
        /// <summary>
        /// Receives the gravity weight read from the Animator.
        /// </summary>
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter feetPivotActive;
        /// <summary>
        /// Off by default, so the entry value holds for the whole state.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            feetPivotActive.Value = animator.gravityWeight;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                feetPivotActive.Value = animator.gravityWeight;
            }
        }
    }
}
