/*
 * Copies the agent's actual current velocity, as opposed to the desired velocity
 * GetDesiredVelocity reads, into a vector parameter on state entry and optionally on every update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Get Velocity")]
    public sealed class GetVelocity : AbstractNavMeshAgentAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter result;
        /// <summary>
        /// When off, the stored velocity is a single sample taken at state entry.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter() {
            base.OnStateEnter();
            result.Value = Agent.velocity;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if (everyFrame) {
                result.Value = Agent.velocity;
            }
        }
    }
}
