/*
 * Passes when Input.GetKey for the named key equals isDown. Input.GetKey stays true on every frame
 * the key is held.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Input
{
    [AddComponentMenu("Input/Input: Is Key Held Down")]
    public sealed class IsKeyHeldDown : SerializedCondition, IStateMachineCondition
    {
        [SerializeField]
        private StringParameter keyName;

        [SerializeField]
        private bool isDown = true;

        public override bool Validate()
        {
            return UnityEngine.Input.GetKey(keyName).Equals(isDown);
        }
    }
}
