/*
 * Limits the input to the range min..max and writes it to result when the state is entered, and
 * again on every update while everyFrame is true.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Math
{
    [AddComponentMenu("Math/Math: Clamp")]
    public sealed class Clamp : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private FloatParameter value;

        [SerializeField]
        private FloatParameter min;

        [SerializeField]
        private FloatParameter max;

        [SerializeField]
        private bool everyFrame;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Example: with min 0 and max 10, value 15 stores 10, value -3 stores 0 and value 4 is
            // kept.
            result.Value = Mathf.Clamp(value.Value, min, max);
        }

        /// <inheritdoc />
        /// <summary>Reapply all values every tick.</summary>
        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = Mathf.Clamp(value.Value, min, max);
            }
        }
    }
}
