/*
 * Converts the input from degrees to radians by multiplying with Mathf.Deg2Rad and stores it in
 * result, on entry and again each update while everyFrame is true.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Math
{
    [AddComponentMenu("Math/Math: DegToRad")]
    public sealed class DegToRad : SerializedAction, IStateMachineAction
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

            // value converts implicitly to float before the multiply; for example 180 gives about
            // 3.1416 and 90 about 1.5708.
            result.Value = value * Mathf.Deg2Rad;
        }

        /// <inheritdoc />
        /// <summary>Reapply all values every tick.</summary>
        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = value * Mathf.Deg2Rad;
            }
        }
    }
}
