/*
 * Copies the Animator's body rotation into the referenced quaternion parameter on entry. With
 * everyFrame set it is read again on each update, so the parameter follows the pose.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;
namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get Body Rotation")]
    public sealed class GetBodyRotation : AbstractAnimatorAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private QuaternionParameter bodyRotation;

        /// <summary>
        /// Off by default, which leaves the entry value in place.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            bodyRotation.Value = animator.bodyRotation;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                bodyRotation.Value = animator.bodyRotation;
            }
        }
    }
}
