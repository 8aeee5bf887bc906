/*
 * Writes whether the named virtual button is currently held into a bool parameter reference, using
 * UnityEngine.Input.GetButton. The check runs on state entry and is repeated on each state update
 * only while everyFrame is true. Otherwise the result reflects only the entry frame.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Input
{
    /// <summary>
    /// Gets the if the named button is held down.
    /// </summary>
    [AddComponentMenu("Input/Input: Get Button")]
    public sealed class GetButton : SerializedAction, IStateMachineAction
    {
        [SerializeField] private StringParameter buttonName;
        [SerializeField] private bool everyFrame;
        /// <summary>
        /// Its attribute only allows a parameter reference rather than a constant value.
        /// </summary>
        [SerializeField, Parameter( AllowedType = ParameterAttribute.Type.ParameterReference )] private BoolParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            result.Value = UnityEngine.Input.GetButton( buttonName );
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if( everyFrame )
            {
                result.Value = UnityEngine.Input.GetButton( buttonName );
            }
        }
    }
}
