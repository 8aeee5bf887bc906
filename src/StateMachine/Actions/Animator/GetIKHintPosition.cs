/*
 * Reads the world-space position of the chosen IK hint, such as an elbow or knee, into the
 * referenced Vector3 parameter. It runs on entry, and on each update while everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get IK Hint Position")]
    public sealed class GetIKHintPosition : AbstractAnimatorAction
    {
        /// <summary>
        /// Selects which limb's hint is queried.
        /// </summary>
        [SerializeField]
        [Tooltip("The AvatarIKHint that is set.")]
        private AvatarIKHint hint;

        [SerializeField]
        [Tooltip("The position in world space.")]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter position;

        /// <summary>
        /// Refreshing on each update follows hint targets that move while the state runs.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            position.Value = animator.GetIKHintPosition(hint);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                position.Value = animator.GetIKHintPosition(hint);
            }
        }
    }

}
