/*
 * Passes when Input.GetKeyUp for the named key equals isUp. With the default true, the condition
 * holds only in the frame the key is released.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Input
{
    [AddComponentMenu("Input/Input: Is Key Up")]
    public sealed class IsKeyUp : SerializedCondition, IStateMachineCondition
    {
        [SerializeField]
        private StringParameter keyName;

        [SerializeField]
        private bool isUp = true;

        public override bool Validate()
        {
            return UnityEngine.Input.GetKeyUp(keyName).Equals(isUp);
        }
    }
}
