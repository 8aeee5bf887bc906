/*
 * Stores whether a mouse button is held into a bool parameter reference, using
 * UnityEngine.Input.GetMouseButton. It is sampled on state entry and, with everyFrame set, on each
 * state update. Without everyFrame, the result stays at the entry frame's state.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Input
{
    /// <summary>
    /// Returns whether the given mouse button is held down.
    /// </summary>
    [AddComponentMenu("Input/Input: Get Mouse Button")]
    public sealed class GetMouseButton : SerializedAction, IStateMachineAction
    {
        /// <summary>
        /// Unity numbers mouse buttons 0 for left, 1 for right and 2 for middle, so the default
        /// reads the left button.
        /// </summary>
        [SerializeField] private IntParameter button = 0;
        [SerializeField] private bool everyFrame;
        [SerializeField, Parameter( AllowedType = ParameterAttribute.Type.ParameterReference )] private BoolParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            result.Value = UnityEngine.Input.GetMouseButton( button );
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if( everyFrame )
            {
                result.Value = UnityEngine.Input.GetMouseButton( button );
            }
        }
    }
}
