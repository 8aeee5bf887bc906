/*
 * Draws a random int with Random.Range and writes it into store on state entry. When everyFrame is
 * set, it draws a new value on each update.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Random
{
    [AddComponentMenu("Random/Random: Int Range")]
    public sealed class RandomRangeInt : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private IntParameter min;

        [SerializeField]
        private IntParameter max;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private IntParameter store;

        [SerializeField]
        private bool everyFrame;


        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // The int overload excludes max. For example, min 0 and max 3 yields 0, 1 or 2, and
            // equal bounds return min.
            store.Value = UnityEngine.Random.Range(min, max);
        }


        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame) {
                store.Value = UnityEngine.Random.Range(min, max);
            }
        }
    }
}
