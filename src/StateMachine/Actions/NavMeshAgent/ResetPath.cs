/*
 * Clears the agent's current path on state entry, so the agent has no route to follow until a new
 * destination or path is set.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Reset Path")]
    public sealed class ResetPath : AbstractNavMeshAgentAction
    {
        public override void OnStateEnter() {
            base.OnStateEnter();
            Agent.ResetPath();
        }
    }
}
