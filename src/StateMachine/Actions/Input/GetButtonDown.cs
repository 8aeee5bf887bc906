/*
 * Stores UnityEngine.Input.GetButtonDown for the named button in a bool parameter reference. Unity
 * reports this as true only during the frame the button went down. It is sampled at state entry
 * and, with everyFrame set, on each state update. Without everyFrame, a press that happens after
 * entry is never seen.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Input
{
    /// <summary>
    /// Gets if a button was just pressed down.
    /// </summary>
    [AddComponentMenu("Input/Input: Get Button Down")]
    public sealed class GetButtonDown : SerializedAction, IStateMachineAction
    {
        [SerializeField] private StringParameter buttonName;
        [SerializeField] private bool everyFrame;
        [SerializeField, Parameter( AllowedType = ParameterAttribute.Type.ParameterReference )] private BoolParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            result.Value = UnityEngine.Input.GetButtonDown( buttonName );
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if( everyFrame )
            {
                result.Value = UnityEngine.Input.GetButtonDown( buttonName );
            }
        }
    }
}
