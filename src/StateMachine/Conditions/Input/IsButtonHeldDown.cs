/*
 * Passes when Input.GetButton for the named input button equals isDown. Input.GetButton stays true
 * on every frame the button is held.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Input
{
    [AddComponentMenu("Input/Input: Is Button Held Down")]
    public sealed class IsButtonHeldDown : SerializedCondition, IStateMachineCondition
    {
        [SerializeField]
        private StringParameter buttonName;

        [SerializeField]
        private bool isDown = true;

        public override bool Validate()
        {
            return UnityEngine.Input.GetButton(buttonName).Equals(isDown);
        }
    }
}
