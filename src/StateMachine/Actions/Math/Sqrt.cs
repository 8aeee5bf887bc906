/*
 * Writes the square root of value into result, on state entry and on each update while everyFrame
 * is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Math
{
    [AddComponentMenu("Math/Math: Sqrt")]
    public sealed class Sqrt : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private FloatParameter value;

        [SerializeField]
        private bool everyFrame;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Example: 9 gives 3 and 2 gives about 1.414. A negative input gives NaN, which then
            // spreads into anything computed from result.
            result.Value = UnityEngine.Mathf.Sqrt(value);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = UnityEngine.Mathf.Sqrt(value);
            }
        }
    }
}
