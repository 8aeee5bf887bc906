/*
 * Stores the agent's current path in an instance parameter once, when the state is entered, so
 * that later blocks can read it.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;
using UnityEngine.AI;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Get Path")]
    public sealed class GetPath : AbstractNavMeshAgentAction
    {
        [SerializeField]
        private InstanceParameter result;

        public override void OnStateEnter() {
            base.OnStateEnter();
            result.Value = Agent.path;
        }
    }
}
