/*
 * Rounds a float parameter and writes it into an integer result, so the output can feed integer
 * parameters directly. It runs on entry and on updates with everyFrame.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Math
{
    [AddComponentMenu("Math/Math: RoundToInt")]
    public sealed class RoundToInt : SerializedAction, IStateMachineAction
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

            // Halves round to the even neighbour: 1.5 gives 2, 2.5 also gives 2, and 2.6 gives 3.
            result.Value = UnityEngine.Mathf.RoundToInt(value);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = UnityEngine.Mathf.RoundToInt(value);
            }
        }
    }
}
