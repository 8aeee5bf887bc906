/*
 * Replaces the int input with the nearest power of two and stores it in the int result parameter,
 * on entry and again each update while everyFrame is true.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Math
{
    [AddComponentMenu("Math/Math: ClosestPowerOfTwo")]
    public sealed class ClosestPowerOfTwo : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private IntParameter value;

        [SerializeField]
        private bool everyFrame;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private IntParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Example: 5 stores 4 and 7 stores 8.
            result.Value = Mathf.ClosestPowerOfTwo(value);
        }

        /// <inheritdoc />
        /// <summary>Reapply all values every tick.</summary>
        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            // With everyFrame false, later changes to value do not reach result.
            if (everyFrame)
            {
                result.Value = Mathf.ClosestPowerOfTwo(value);
            }
        }
    }
}
