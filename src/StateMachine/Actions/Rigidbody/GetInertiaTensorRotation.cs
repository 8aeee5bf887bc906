/*
 * Copies the rotation of the target Rigidbody's inertia tensor into a quaternion parameter once,
 * on state entry. This pairs with the diagonal that GetInertiaTensor reads. Without a Rigidbody
 * nothing is written.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Get Inertia Tensor Rotation")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-inertiaTensorRotation.html")]
    public sealed class GetInertiaTensorRotation : AbstractRigidbodyAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private QuaternionParameter inertiaTensorRotation = default;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            if (Rigidbody)
            {
                inertiaTensorRotation.Value = Rigidbody.inertiaTensorRotation;
            }
        }
    }
}
