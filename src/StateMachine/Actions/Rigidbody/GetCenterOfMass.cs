/*
 * Copies the target Rigidbody's centre of mass, in the body's local space, into a vector parameter
 * on state entry. Without a Rigidbody the parameter is left unchanged.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Get Center Of Mass")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-centerOfMass.html")]
    public sealed class GetCenterOfMass : AbstractRigidbodyAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter centerOfMass = default;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            if (Rigidbody)
            {
                centerOfMass.Value = Rigidbody.centerOfMass;
            }
        }
    }
}
