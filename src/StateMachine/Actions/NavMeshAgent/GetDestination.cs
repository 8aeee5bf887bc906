/*
 * Copies the agent's destination into a vector parameter on state entry, and also on each state
 * update when everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Get Destination")]
    public sealed class GetDestination : AbstractNavMeshAgentAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private Vector3Parameter result;
        /// <summary>
        /// Set this to keep the parameter in step when another action changes the destination
        /// during the same state.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter() {
            base.OnStateEnter();
            result.Value = Agent.destination;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if (everyFrame) {
                result.Value = Agent.destination;
            }
        }
    }
}
