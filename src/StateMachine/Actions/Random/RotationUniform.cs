/*
 * Writes a uniformly distributed random rotation from UnityEngine.Random into a quaternion
 * parameter. It does this each time the state is entered, and again on every state update when
 * everyFrame is set, so other actions can read a fresh orientation.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Random
{
    [AddComponentMenu("Random/Random: Rotation Uniform")]
    public sealed class RotationUniform : SerializedAction, IStateMachineAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private QuaternionParameter result = default;
        [SerializeField]
        private bool everyFrame = false;

        public override void OnStateEnter ( )
        {
            base.OnStateEnter();

            // Entry always samples once, so the parameter holds a new rotation even when
            // everyFrame is off.
            result.Value = UnityEngine.Random.rotationUniform;
        }

        public override void OnStateUpdated ( )
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                result.Value = UnityEngine.Random.rotationUniform;
            }
        }
    }
}
