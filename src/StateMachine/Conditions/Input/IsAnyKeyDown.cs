/*
 * Passes when Input.anyKeyDown equals the flag. Input.anyKeyDown is true only in the frame a key
 * or mouse button is first pressed, so the default true needs a fresh press.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Input
{
    [AddComponentMenu("Input/Input: Is Any Key Down")]
    public sealed class IsAnyKeyDown : SerializedCondition, IStateMachineCondition
    {
        [SerializeField]
        private bool anyKeyDown = true;

        public override bool Validate()
        {
            return UnityEngine.Input.anyKeyDown.Equals(anyKeyDown);
        }
    }
}
