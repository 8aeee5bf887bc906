/*
 * Writes a random rotation from Random.rotation into result on state entry and, when everyFrame is
 * set, on each update.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Random
{
    [AddComponentMenu("Random/Random: Rotation")]
    public sealed class Rotation : SerializedAction, IStateMachineAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private QuaternionParameter result;

        [SerializeField]
        private bool everyFrame;


        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Random.rotation is a uniformly distributed unit rotation, so every orientation is
            // equally likely.
            result.Value = UnityEngine.Random.rotation;
        }


        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame) {
                result.Value = UnityEngine.Random.rotation;
            }
        }
    }
}
