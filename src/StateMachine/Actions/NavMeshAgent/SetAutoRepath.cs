/*
 * On state entry, uses a bool parameter to set whether the agent plans a new path when its current
 * one becomes invalid.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Set Auto Repath")]
    public sealed class SetAutoRepath : AbstractNavMeshAgentAction
    {
        [SerializeField]
        private BoolParameter autoRepath;

        public override void OnStateEnter() {
            base.OnStateEnter();
            Agent.autoRepath = autoRepath;
        }
    }
}
