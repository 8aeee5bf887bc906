/*
 * Passes when Input.GetMouseButtonUp for the index equals isUp. Index 0 is the left button, 1 the
 * right and 2 the middle, and the result is true only in the release frame.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Input
{
    [AddComponentMenu("Input/Input: Is MouseButton Up")]
    public sealed class IsMouseButtonUp : SerializedCondition, IStateMachineCondition
    {
        [SerializeField]
        private IntParameter index;

        [SerializeField]
        private bool isUp = true;

        public override bool Validate()
        {
            return UnityEngine.Input.GetMouseButtonUp(index).Equals(isUp);
        }
    }
}
