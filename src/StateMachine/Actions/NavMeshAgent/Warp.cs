/*
 * Teleports the agent to the position in a vector parameter on state entry, without following a
 * path.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Warp")]
    public sealed class Warp : AbstractNavMeshAgentAction
    {
        [SerializeField]
        private Vector3Parameter position;

        public override void OnStateEnter() {
            base.OnStateEnter();
            Agent.Warp(position);
        }
    }
}
