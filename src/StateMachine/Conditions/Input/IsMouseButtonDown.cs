/*
 * Passes when Input.GetMouseButtonDown for the button index equals isDown. Index 0 is the left
 * button, 1 the right and 2 the middle; the press registers for one frame.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Input
{
    [AddComponentMenu("Input/Input: Is MouseButton Down")]
    public sealed class IsMouseButtonDown : SerializedCondition, IStateMachineCondition
    {
        [SerializeField]
        private IntParameter button;

        [SerializeField]
        private bool isDown = true;

        public override bool Validate()
        {
            return UnityEngine.Input.GetMouseButtonDown(button).Equals(isDown);
        }
    }
}
