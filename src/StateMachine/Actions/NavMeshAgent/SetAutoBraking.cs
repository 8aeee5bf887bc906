/*
 * On state entry, uses a bool parameter to turn on or off the agent's slowing down as it nears its
 * destination.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Set Auto Braking")]
    public sealed class SetAutoBraking : AbstractNavMeshAgentAction
    {
        [SerializeField]
        private BoolParameter autoBraking;

        public override void OnStateEnter() {
            base.OnStateEnter();
            Agent.autoBraking = autoBraking;
        }
    }
}
