/*
 * Stores the target Rigidbody's constraints flags in an instance parameter on state entry, so
 * other actions can read which axes are frozen. Without a Rigidbody the parameter is left
 * unchanged.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Get Constraints")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-constraints.html")]
    public sealed class GetConstraints : AbstractRigidbodyAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private InstanceParameter constraints = default;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            if (Rigidbody)
            {
                constraints.Value = Rigidbody.constraints;
            }
        }
    }
}
