/*
 * Copies the target Rigidbody's angular velocity vector into a parameter once, on state entry.
 * Without a Rigidbody the parameter is left unchanged, and later spin is not tracked.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Get Angular Velocity")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-angularVelocity.html")]
    public sealed class GetAngularVelocity : AbstractRigidbodyAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter angularVelocity = default;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            if (Rigidbody)
            {
                angularVelocity.Value = Rigidbody.angularVelocity;
            }
        }
    }
}
