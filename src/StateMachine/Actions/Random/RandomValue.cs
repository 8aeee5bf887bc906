/*
 * Writes a random float from Random.value into store on state entry and, when everyFrame is set, a
 * new one on each update.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Random
{
    [AddComponentMenu("Random/Random: Value")]
    public sealed class RandomValue : SerializedAction, IStateMachineAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter store;

        [SerializeField]
        private bool everyFrame;


        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Random.value ranges from 0 to 1 with both ends included.
            store.Value = UnityEngine.Random.value;
        }


        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame) {
                store.Value = UnityEngine.Random.value;
            }
        }
    }
}
