/*
 * Stores the arc tangent of the input, in radians between -π/2 and π/2, into result on entry and
 * again on every update while everyFrame is true.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Math
{
    [AddComponentMenu("Math/Math: Atan")]
    public sealed class Atan : SerializedAction, IStateMachineAction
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

            // Example: value 1 stores about 0.7854.
            result.Value = Mathf.Atan(value);
        }

        /// <inheritdoc />
        /// <summary>Reapply all values every tick.</summary>
        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = Mathf.Atan(value);
            }
        }
    }
}
