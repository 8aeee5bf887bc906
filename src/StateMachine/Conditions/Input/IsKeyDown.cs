/*
 * Passes when Input.GetKeyDown for the named key equals isDown. With the default true, the
 * condition holds only in the frame the key goes down.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Input
{
    [AddComponentMenu("Input/Input: Is Key Down")]
    public sealed class IsKeyDown : SerializedCondition, IStateMachineCondition
    {
        [SerializeField]
        private StringParameter keyName;

        [SerializeField]
        private bool isDown = true;

        public override bool Validate()
        {
            return UnityEngine.Input.GetKeyDown(keyName).Equals(isDown);
        }
    }
}
