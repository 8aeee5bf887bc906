/*
 * Copies whether the target Rigidbody detects collisions into a bool parameter on state entry.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Get Detect Collisions")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-detectCollisions.html")]
    public sealed class GetDetectCollisions : AbstractRigidbodyAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private BoolParameter detectCollisions = true;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            if (Rigidbody)
            {
                detectCollisions.Value = Rigidbody.detectCollisions;
            }
        }
    }
}
