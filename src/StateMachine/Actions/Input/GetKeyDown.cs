/*
 * Stores UnityEngine.Input.GetKeyDown for the named key in a bool parameter reference. This is
 * true only in the frame the key was pressed. It is sampled on state entry and, with everyFrame
 * set, on each state update. Without everyFrame, a press that comes after the entry frame leaves
 * the result false.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Input
{
    /// <summary>
    /// Returns true during the frame the user starts pressing down the key.
    /// </summary>
    [AddComponentMenu("Input/Input: Get Key Down")]
    public sealed class GetKeyDown : SerializedAction, IStateMachineAction
    {
        [SerializeField] private StringParameter keyName;
        [SerializeField] private bool everyFrame;
        [SerializeField, Parameter( AllowedType = ParameterAttribute.Type.ParameterReference )] private BoolParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            result.Value = UnityEngine.Input.GetKeyDown( keyName );
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if( everyFrame )
            {
                result.Value = UnityEngine.Input.GetKeyDown( keyName );
            }
        }
    }
}
