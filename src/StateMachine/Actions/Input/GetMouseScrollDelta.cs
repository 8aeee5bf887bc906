/*
 * Copies UnityEngine.Input.mouseScrollDelta into a Vector3 parameter reference at state entry and,
 * with everyFrame set, on each state update. Unity returns a Vector2 here. Unity's implicit
 * conversion widens it to a Vector3 with z set to 0 on assignment.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Input
{
    /// <summary>
    /// Gets the mouse scroll delta.
    /// </summary>
    [AddComponentMenu("Input/Input: Get Mouse Scroll Delta")]
    public sealed class GetMouseScrollDelta : SerializedAction, IStateMachineAction
    {
        [SerializeField] private bool everyFrame;
        [SerializeField, Parameter( AllowedType = ParameterAttribute.Type.ParameterReference )] private Vector3Parameter mouseScrollDelta;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            mouseScrollDelta.Value = UnityEngine.Input.mouseScrollDelta;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if( everyFrame )
            {
                mouseScrollDelta.Value = UnityEngine.Input.mouseScrollDelta;
            }
        }
    }
}
