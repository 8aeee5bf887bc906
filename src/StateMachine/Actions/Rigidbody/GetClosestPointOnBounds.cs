/*
 * On state entry, finds the point on the target Rigidbody's bounds closest to a position read from
 * a parameter. It writes that point into a second parameter.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Get Closest Point On Bounds")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody.GetClosestPointOnBounds.html")]
    public sealed class GetClosestPointOnBounds : AbstractRigidbodyAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter position = default;
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter closestPoint = default;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            if (Rigidbody)
            {
                // The position parameter is read here as input, while closestPoint receives the
                // output. Without a Rigidbody neither is touched.
                closestPoint.Value = Rigidbody.ClosestPointOnBounds(position);
            }
        }
    }
}
