/*
 * Reads the position weight of the chosen IK goal into the referenced float parameter on entry,
 * and again on each update while everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get IK Position Weight")]
    public sealed class GetIKPositionWeight : AbstractAnimatorAction
    {
        [SerializeField]
        [Tooltip("The AvatarIKGoal that is set.")]
        private AvatarIKGoal goal;

        /// <summary>
        /// Ranges from 0 to 1: 0 keeps the animated limb position, and 1 places the limb at the
        /// goal.
        /// </summary>
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter weight;

        /// <summary>
        /// Off by default, leaving the entry reading in place.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            weight.Value = animator.GetIKPositionWeight(goal);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                weight.Value = animator.GetIKPositionWeight(goal);
            }
        }
    }

}
