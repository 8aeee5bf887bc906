/*
 * Stores the shortest signed difference in degrees from current to target in result, on entry and
 * again each update while everyFrame is true.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Math
{
    [AddComponentMenu("Math/Math: DeltaAngle")]
    public sealed class DeltaAngle : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private FloatParameter current;

        [SerializeField]
        private FloatParameter target;

        [SerializeField]
        private bool everyFrame;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // The difference wraps around 360: current 350 and target 10 give 20, not -340, while
            // current 10 and target 350 give -20.
            result.Value = Mathf.DeltaAngle(current, target);
        }

        /// <inheritdoc />
        /// <summary>Reapply all values every tick.</summary>
        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = Mathf.DeltaAngle(current, target);
            }
        }
    }
}
