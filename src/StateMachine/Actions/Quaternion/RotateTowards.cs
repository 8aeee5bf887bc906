/*
 * Turns from toward to by at most maxDegressDelta degrees with Quaternion.RotateTowards. It writes
 * the result on entry and, by default, on each update, so stepping over several frames depends on
 * how from is bound.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Quaternion
{
    [AddComponentMenu("Quaternion/Quaternion: RotateTowards")]
    public sealed class RotateTowards : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private QuaternionParameter from;

        [SerializeField]
        private QuaternionParameter to;

        [SerializeField]
        private FloatParameter maxDegressDelta;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private QuaternionParameter result;

        [SerializeField]
        private bool everyFrame = true;


        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Stops exactly at to and does not overshoot. For example, from identity toward 90
            // degrees about Y with a delta of 10 gives 10 degrees about Y. A negative delta turns
            // away from to.
            result.Value = UnityEngine.Quaternion.RotateTowards(from, to, maxDegressDelta);
        }


        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame) {
                result.Value = UnityEngine.Quaternion.RotateTowards(from, to, maxDegressDelta);
            }
        }
    }
}
