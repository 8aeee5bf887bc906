/*
 * Draws a random float between min and max with Random.Range. It writes the value into store on
 * state entry and, when everyFrame is set, draws a new value on each update.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Random
{
    [AddComponentMenu("Random/Random: Float Range")]
    public sealed class RandomRangeFloat : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private FloatParameter min;

        [SerializeField]
        private FloatParameter max;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter store;

        [SerializeField]
        private bool everyFrame;


        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // The float overload includes both ends. For example, min 1 and max 2 can return any
            // value from 1 to 2, including 2, and equal bounds always return that bound.
            store.Value = UnityEngine.Random.Range(min.Value, max.Value);
        }


        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame) {
                store.Value = UnityEngine.Random.Range(min.Value, max.Value);
            }
        }
    }
}
