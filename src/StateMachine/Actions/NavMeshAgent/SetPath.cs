/*
 * Replaces the agent's current path with the path held in this action's own field when the state
 * is entered.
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
        private NavMeshPath path;

        public override void OnStateEnter() {
            base.OnStateEnter();
            Agent.path = path;
        }
    }
}
