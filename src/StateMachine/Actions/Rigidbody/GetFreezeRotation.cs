/*
 * Copies whether the target Rigidbody's rotation is frozen into a bool parameter on state entry.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
    [AddComponentMenu("Rigidbody/Rigidbody: Get Freeze Rotation")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-freezeRotation.html")]
    public sealed class GetFreezeRotation : AbstractRigidbodyAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private BoolParameter freezeRotation = true;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            if (Rigidbody)
            {
                freezeRotation.Value = Rigidbody.freezeRotation;
            }
        }
    }
}
