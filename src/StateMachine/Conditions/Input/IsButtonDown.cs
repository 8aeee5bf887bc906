/*
 * Passes when Input.GetButtonDown for the named input button equals isDown. With the default true,
 * the condition holds only in the frame the button is pressed.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Input
{
    [AddComponentMenu("Input/Input: Is Button Down")]
    public sealed class IsButtonDown : SerializedCondition, IStateMachineCondition
    {
        [SerializeField]
        private StringParameter buttonName;

        [SerializeField]
        private bool isDown = true;

        public override bool Validate()
        {
            return UnityEngine.Input.GetButtonDown(buttonName).Equals(isDown);
        }
    }
}
