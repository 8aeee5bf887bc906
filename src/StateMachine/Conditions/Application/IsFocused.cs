/*
 * Passes when Application.isFocused matches the serialized isFocused flag. Setting the flag to
 * false makes the condition hold while the application lacks focus.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Application
{
    [AddComponentMenu("Application/Application: Is Focused")]
    public sealed class IsFocused : SerializedCondition, IStateMachineCondition
    {
        [SerializeField]
        private bool isFocused = true;

        public override bool Validate()
        {
            return UnityEngine.Application.isFocused.Equals(isFocused);
        }
    }
}
