/*
 * Interpolates between the angles a and b, in degrees, by t along the shorter way around the
 * circle and stores it in result; everyFrame defaults to true, so it is recomputed on each update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Math
{
    [AddComponentMenu("Math/Math: LerpAngle")]
    public sealed class LerpAngle : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private FloatParameter a;

        [SerializeField]
        private FloatParameter b;

        [SerializeField]
        private FloatParameter t;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;

        [SerializeField]
        private bool everyFrame = true;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Example: a 350, b 10 and t 0.5 store 360, not 180, because the step passes through 0
            // and the result is not wrapped back into 0..360.
            result.Value = Mathf.LerpAngle(a, b, t);
        }

        /// <inheritdoc />
        /// <summary>Reapply all values every tick.</summary>
        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = Mathf.LerpAngle(a, b, t);
            }
        }
    }
}
