/*
 * Copies the accelerometer reading from UnityEngine.Input.acceleration into a Vector3 parameter
 * reference. It runs once when the state is entered and again on each state update while
 * everyFrame is set. Without everyFrame, the parameter keeps the value sampled in the entry frame.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Input
{
    /// <summary>
    /// Gets the current acceleration measurements.
    /// </summary>
    [AddComponentMenu("Input/Input: Get Acceleration")]
    public sealed class GetAcceleration : SerializedAction, IStateMachineAction
    {
        [SerializeField] private bool everyFrame;
        /// <summary>
        /// Its attribute only allows a parameter reference, not a constant value.
        /// </summary>
        [SerializeField, Parameter( AllowedType = ParameterAttribute.Type.ParameterReference )] private Vector3Parameter acceleration;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            acceleration.Value = UnityEngine.Input.acceleration;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if( everyFrame )
            {
                acceleration.Value = UnityEngine.Input.acceleration;
            }
        }
    }
}
