/*
 * Steps current toward target by at most maxDelta and stores the new value in result, on entry and
 * on each update while everyFrame is set, which it is by default. Each call starts from current
 * rather than from the last result, so result only advances as current itself changes.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Math
{
    [AddComponentMenu("Math/Math: MoveTowards")]
    public sealed class MoveTowards : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private FloatParameter current;

        [SerializeField]
        private FloatParameter target;

        [SerializeField]
        private FloatParameter maxDelta;

        [SerializeField]
        private bool everyFrame = true;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Example: current 0, target 10, maxDelta 3 gives 3, and current 9 gives 10, because
            // the step never overshoots the target.
            result.Value = UnityEngine.Mathf.MoveTowards(current, target, maxDelta);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = UnityEngine.Mathf.MoveTowards(current, target, maxDelta);
            }
        }
    }
}
