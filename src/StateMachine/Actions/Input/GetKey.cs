/*
 * Stores whether the named key is held into a bool parameter reference, using
 * UnityEngine.Input.GetKey. It is sampled when the state is entered and, if everyFrame is set, on
 * every state update. keyName is converted implicitly to the key name string Unity expects.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Input
{
    /// <summary>
    /// Returns true while the user holds down a key.
    /// </summary>
    [AddComponentMenu("Input/Input: Get Key")]
    public sealed class GetKey : SerializedAction, IStateMachineAction
    {
        [SerializeField] private StringParameter keyName;
        [SerializeField] private bool everyFrame;
        [SerializeField, Parameter( AllowedType = ParameterAttribute.Type.ParameterReference )] private BoolParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            result.Value = UnityEngine.Input.GetKey( keyName );
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if( everyFrame )
            {
                result.Value = UnityEngine.Input.GetKey( keyName );
            }
        }
    }
}
