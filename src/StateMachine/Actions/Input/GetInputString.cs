/*
 * Copies UnityEngine.Input.inputString, the characters typed during the current frame, into a
 * string parameter reference once on state entry. There is no per-frame update, so typing after
 * the entry frame is not captured.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Input
{
    /// <summary>
    /// Gets the user's text input.
    /// </summary>
    [AddComponentMenu("Input/Input: Get Input String")]
    public sealed class GetInputString : SerializedAction, IStateMachineAction
    {
        [SerializeField, Parameter( AllowedType = ParameterAttribute.Type.ParameterReference )] private StringParameter inputString;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            inputString.Value = UnityEngine.Input.inputString;
        }
    }
}
