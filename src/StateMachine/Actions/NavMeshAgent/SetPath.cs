/*
 * Replaces the agent's current path with the NavMeshPath held in an instance parameter (as Calculate
 * Path or Get Path leave it) when the state is entered.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;
using UnityEngine.AI;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Set Path")]
    public sealed class SetPath : AbstractNavMeshAgentAction
    {
        [SerializeField]
        private InstanceParameter path;

        public override void OnStateEnter() {
            base.OnStateEnter();
            Agent.path = path.Value as NavMeshPath;
        }
    }
}
