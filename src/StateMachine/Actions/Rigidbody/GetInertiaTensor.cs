/*
 * Copies the target Rigidbody's inertia tensor, its diagonal as a Vector3, into a parameter once,
 * on state entry. Without a Rigidbody the parameter is left unchanged.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Get Inertia Tensor")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-inertiaTensor.html")]
    public sealed class GetInertiaTensor : AbstractRigidbodyAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter inertiaTensor = default;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            if (Rigidbody)
            {
                inertiaTensor.Value = Rigidbody.inertiaTensor;
            }
        }
    }
}
