/*
 * Reads the world-space position of the chosen IK goal, a hand or foot, into the referenced
 * Vector3 parameter on entry, and again on each update while everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get IK Position")]
    public sealed class GetIKPosition : AbstractAnimatorAction
    {
        /// <summary>
        /// Picks which of the four limb goals is queried.
        /// </summary>
        [SerializeField]
        [Tooltip("The AvatarIKGoal that is set.")]
        private AvatarIKGoal goal;

        [SerializeField]
        [Tooltip("The position in world space.")]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter position;

        /// <summary>
        /// Needed to track a goal that moves during the state.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            position.Value = animator.GetIKPosition(goal);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                position.Value = animator.GetIKPosition(goal);
            }
        }
    }

}
