/*
 * Copies UnityEngine.Input.mousePosition into a Vector3 parameter reference. Unity gives this
 * position in pixel coordinates with a z of zero. The copy happens on state entry and, while
 * everyFrame is set, on each state update. Without everyFrame, the parameter keeps the position
 * from the entry frame.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Input
{
    /// <summary>
    /// Gets the current mouse position in Pixel coordinates (0,0 at the bottom-left of the screen).
    /// </summary>
    [AddComponentMenu("Input/Input: Get Mouse Position")]
    public sealed class GetMousePosition : SerializedAction, IStateMachineAction
    {
        [SerializeField] private bool everyFrame;
        [SerializeField, Parameter( AllowedType = ParameterAttribute.Type.ParameterReference )] private Vector3Parameter mousePosition;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            mousePosition.Value = UnityEngine.Input.mousePosition;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if( everyFrame )
            {
                mousePosition.Value = UnityEngine.Input.mousePosition;
            }
        }
    }
}
