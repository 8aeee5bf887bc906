/*
 * On state entry, reads the velocity the target Rigidbody has at a world-space point, which
 * includes spin as well as linear motion. It writes the result into a vector parameter.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Get Point Velocity")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody.GetPointVelocity.html")]
    public sealed class GetPointVelocity : AbstractRigidbodyAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter worldPoint = default;
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter veloctiy = default;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            if (Rigidbody)
            {
                // worldPoint is read as input and veloctiy receives the output. Without a
                // Rigidbody neither is touched.
                veloctiy.Value = Rigidbody.GetPointVelocity(worldPoint);
            }
        }
    }
}
