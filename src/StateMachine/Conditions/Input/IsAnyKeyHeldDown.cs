/*
 * Passes when Input.anyKey equals the flag. Input.anyKey stays true in every frame that any key or
 * mouse button is held down.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Input
{
    [AddComponentMenu("Input/Input: Is Any Key Held Down")]
    public sealed class IsAnyKeyHeldDown : SerializedCondition, IStateMachineCondition
    {
        [SerializeField]
        private bool anyKey = true;

        public override bool Validate()
        {
            return UnityEngine.Input.anyKey.Equals(anyKey);
        }
    }
}
