/*
 * Divides a by b into the result parameter on state entry and, while everyFrame is true, again on
 * every update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Math
{
    [AddComponentMenu("Math/Math: Divide")]
    public sealed class Divide : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private FloatParameter a;

        [SerializeField]
        private FloatParameter b;

        [SerializeField]
        private bool everyFrame;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Example: a 7 and b 2 store 3.5; with b 0 the float division yields infinity, or NaN
            // when a is also 0, instead of throwing.
            result.Value = a.Value / b.Value;
        }

        /// <inheritdoc />
        /// <summary>Reapply all values every tick.</summary>
        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = a.Value / b.Value;
            }
        }
    }
}
