/*
 * Rounds the float input down and stores it as an int in the result parameter, on state entry and
 * again each update while everyFrame is true.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Math
{
    [AddComponentMenu("Math/Math: FloorToInt")]
    public sealed class FloorToInt : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private FloatParameter value;

        [SerializeField]
        private bool everyFrame;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private IntParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Example: 2.9 stores 2 and -2.1 stores -3, where a plain int cast would truncate -2.1
            // to -2.
            result.Value = Mathf.FloorToInt(value);
        }

        /// <inheritdoc />
        /// <summary>Reapply all values every tick.</summary>
        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = Mathf.FloorToInt(value);
            }
        }
    }
}
