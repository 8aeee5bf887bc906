/*
 * Folds t back and forth between 0 and length and stores it in result. everyFrame is on by
 * default, so a steadily growing t makes the result oscillate while the state is active.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Math
{
    [AddComponentMenu("Math/Math: PingPong")]
    public sealed class PingPong : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private FloatParameter t;

        [SerializeField]
        private FloatParameter length;

        [SerializeField]
        private bool everyFrame = true;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Example with length 2: t = 1, 3 and 5 all give 1, t = 2 gives 2, and t = 4 gives 0.
            result.Value = UnityEngine.Mathf.PingPong(t, length);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = UnityEngine.Mathf.PingPong(t, length);
            }
        }
    }
}
