/*
 * Writes the agent's desired velocity, the steering velocity it wants including avoidance, into a
 * vector parameter on state entry and optionally on every update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Get Desired Velocity")]
    public sealed class GetDesiredVelocity : AbstractNavMeshAgentAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter result;
        /// <summary>
        /// When false, the parameter holds only the value from state entry and goes stale as the
        /// agent steers.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter() {
            base.OnStateEnter();
            result.Value = Agent.desiredVelocity;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if (everyFrame) {
                result.Value = Agent.desiredVelocity;
            }
        }
    }
}
