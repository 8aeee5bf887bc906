/*
 * Rounds a float to the nearest whole number and keeps it as a float in result, on state entry and
 * on each update when everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Math
{
    [AddComponentMenu("Math/Math: Round")]
    public sealed class Round : SerializedAction, IStateMachineAction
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

            // Halfway values go to the even neighbour: 2.5 gives 2, 3.5 gives 4 and -1.5 gives -2.
            result.Value = UnityEngine.Mathf.Round(value);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = UnityEngine.Mathf.Round(value);
            }
        }
    }
}
