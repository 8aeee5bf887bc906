/*
 * Copies the target Rigidbody's maximum angular velocity into a float parameter once, on state
 * entry. Without a Rigidbody the parameter is left unchanged, and later changes are not tracked.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Get Max Angular Velocity")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-maxAngularVelocity.html")]
    public sealed class GetMaxAngularVelocity : AbstractRigidbodyAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter maxAngularVelocity = default;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            if (Rigidbody)
            {
                maxAngularVelocity.Value = Rigidbody.maxAngularVelocity;
            }
        }
    }
}
