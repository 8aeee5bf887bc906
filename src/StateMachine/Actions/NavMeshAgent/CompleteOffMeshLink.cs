/*
 * Tells the cached agent to finish its current off-mesh link as soon as the state is entered.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Complete OffMeshLink")]
    public sealed class CompleteOffMeshLink : AbstractNavMeshAgentAction
    {
        public override void OnStateEnter()
        {
            base.OnStateEnter();

            Agent.CompleteOffMeshLink();
        }
    }
}
