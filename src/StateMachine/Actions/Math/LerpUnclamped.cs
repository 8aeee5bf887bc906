/*
 * Interpolates linearly from a to b by t without limiting t, so the value can fall outside a..b;
 * it is stored on entry and again each update while everyFrame is true, which defaults to false
 * here.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Math
{
    [AddComponentMenu("Math/Math: LerpUnclamped")]
    public sealed class LerpUnclamped : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private FloatParameter a;

        [SerializeField]
        private FloatParameter b;

        [SerializeField]
        private FloatParameter t;

        [SerializeField]
        private bool everyFrame;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Example: a 0, b 10 and t 1.5 store 15; t -0.5 stores -5.
            result.Value = Mathf.LerpUnclamped(a, b, t);
        }

        /// <inheritdoc />
        /// <summary>Reapply all values every tick.</summary>
        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = Mathf.LerpUnclamped(a, b, t);
            }
        }
    }
}
