/*
 * Passes when Input.GetButtonUp for the named button equals isUp. With the default true, the
 * condition holds only in the frame the button is released.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Conditions.Input
{
    [AddComponentMenu("Input/Input: Is Button Up")]
    public sealed class IsButtonUp : SerializedCondition, IStateMachineCondition
    {
        [SerializeField]
        private StringParameter buttonName;

        [SerializeField]
        private bool isUp = true;

        public override bool Validate()
        {
            return UnityEngine.Input.GetButtonUp(buttonName).Equals(isUp);
        }
    }
}
