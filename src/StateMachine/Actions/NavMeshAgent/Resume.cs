/*
 * Lets a stopped agent move along its path again by clearing isStopped when the state is entered;
 * Stop is the action that sets it.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;
using UnityEngine.AI;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Resume")]
    public sealed class Resume : AbstractNavMeshAgentAction
    {
    public override void OnStateEnter() {
            base.OnStateEnter();
            Agent.isStopped = false;
        }
    }
}
