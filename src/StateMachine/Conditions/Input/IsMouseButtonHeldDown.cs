/*
 * Passes when Input.GetMouseButton for the index equals isDown. Index 0 is the left button, 1 the
 * right and 2 the middle, and the result stays true while the button is held.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Input
{
    [AddComponentMenu("Input/Input: Is MouseButton Held Down")]
    public sealed class IsMouseButtonHeldDown : SerializedCondition, IStateMachineCondition
    {
        [SerializeField]
        private IntParameter index;

        [SerializeField]
        private bool isDown = true;

        public override bool Validate()
        {
            return UnityEngine.Input.GetMouseButton(index).Equals(isDown);
        }
    }
}
