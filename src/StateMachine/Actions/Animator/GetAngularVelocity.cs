/*
 * Reads the Animator's angular velocity from the last evaluated frame into the referenced Vector3
 * parameter, once on entry; it is never refreshed on update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get Angular Velocity")]
    public sealed class GetAngularVelocity : AbstractAnimatorAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            result.Value = animator.angularVelocity;
        }
    }
}
