/*
 * Wraps t into the range from 0 up to length and stores it in result, on entry and on every update
 * when everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Math
{
    [AddComponentMenu("Math/Math: Repeat")]
    public sealed class Repeat : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private FloatParameter t;

        [SerializeField]
        private FloatParameter length;

        [SerializeField]
        private bool everyFrame;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Unlike the % operator, the result stays non-negative: with length 2, t = 5.5 gives
            // 1.5 and t = -0.5 also gives 1.5.
            result.Value = UnityEngine.Mathf.Repeat(t, length);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = UnityEngine.Mathf.Repeat(t, length);
            }
        }
    }
}
