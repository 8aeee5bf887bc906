/*
 * Copies whether the target Rigidbody is kinematic into a bool parameter on state entry.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Get Is Kinematic")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-isKinematic.html")]
    public sealed class GetIsKinematic : AbstractRigidbodyAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private BoolParameter isKinematic = true;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            if (Rigidbody)
            {
                isKinematic.Value = Rigidbody.isKinematic;
            }
        }
    }
}
