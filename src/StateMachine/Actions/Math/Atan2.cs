/*
 * Computes with Mathf.Atan2 the angle in radians of the point (x, y) from the positive x axis and
 * stores it in result on state entry, repeating that each update while everyFrame is true.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Math
{
    [AddComponentMenu("Math/Math: Atan2")]
    public sealed class Atan2 : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private FloatParameter x;

        [SerializeField]
        private FloatParameter y;

        [SerializeField]
        private bool everyFrame;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
#pragma warning disable CC0029 // Possible arguments in wrong order
            result.Value = Mathf.Atan2(y, x);
#pragma warning restore CC0029 // Possible arguments in wrong order
        }

        /// <inheritdoc />
        /// <summary>Reapply all values every tick.</summary>
        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
#pragma warning disable CC0029 // Possible arguments in wrong order
                // Example: x 0 and y 1 store about 1.5708; x -1 and y 0 store about 3.1416.
                result.Value = Mathf.Atan2(y, x);
#pragma warning restore CC0029 // Possible arguments in wrong order
            }
        }
    }
}
