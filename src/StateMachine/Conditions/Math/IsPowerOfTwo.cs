/*
 * Compares Mathf.IsPowerOfTwo of the integer parameter with the flag. For example, 8 passes with
 * the default true and 6 fails; setting the flag to false reverses both results.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Math
{
    [AddComponentMenu("Math/Math: IsPowerOfTwo")]
    public sealed class IsPowerOfTwo : SerializedCondition, IStateMachineCondition
    {
        [SerializeField]
        private IntParameter value;

        [SerializeField]
        private bool isPowerOfTwo = true;

        public override bool Validate()
        {
            return UnityEngine.Mathf.IsPowerOfTwo(value).Equals(isPowerOfTwo);
        }
    }
}
