/*
 * On state entry, reads the velocity of a point given in the target Rigidbody's local space,
 * including the effect of its spin. It writes the result into a vector parameter.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Get Relative Point Velocity")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody.GetRelativePointVelocity.html")]
    public sealed class GetRelativePointVelocity : AbstractRigidbodyAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter relativePoint = default;
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter veloctiy = default;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            if (Rigidbody)
            {
                // relativePoint is read as input and veloctiy receives the output. Without a
                // Rigidbody neither is touched.
                veloctiy.Value = Rigidbody.GetRelativePointVelocity(relativePoint);
            }
        }
    }
}
