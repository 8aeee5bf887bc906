/*
 * On state entry, turns the agent's current off-mesh link on or off according to the activate
 * parameter.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Activate Current OffMeshLink")]
    public sealed class ActivateCurrentOffMeshLink : AbstractNavMeshAgentAction
    {
        [SerializeField]
        private BoolParameter activate;

        public override void OnStateEnter()
        {
            // Must run first because it fills Agent.
            base.OnStateEnter();

            Agent.ActivateCurrentOffMeshLink(activate);
        }
    }
}
