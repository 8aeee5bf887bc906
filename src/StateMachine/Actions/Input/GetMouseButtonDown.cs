/*
 * Stores UnityEngine.Input.GetMouseButtonDown in a bool parameter reference. This is true only in
 * the frame the given button was pressed. It is sampled on state entry and, while everyFrame is
 * set, on each state update. Without everyFrame, a click after entry is missed.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Input
{
    /// <summary>
    /// Returns true during the frame the user pressed the given mouse button.
    /// </summary>
    [AddComponentMenu("Input/Input: Get Mouse Button Down")]
    public sealed class GetMouseButtonDown : SerializedAction, IStateMachineAction
    {
        /// <summary>
        /// Unity numbers mouse buttons 0 for left, 1 for right and 2 for middle, so the default
        /// watches the left button.
        /// </summary>
        [SerializeField] private IntParameter button = 0;
        [SerializeField] private bool everyFrame;
        [SerializeField, Parameter( AllowedType = ParameterAttribute.Type.ParameterReference )] private BoolParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            result.Value = UnityEngine.Input.GetMouseButtonDown( button );
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if( everyFrame )
            {
                result.Value = UnityEngine.Input.GetMouseButtonDown( button );
            }
        }
    }
}
