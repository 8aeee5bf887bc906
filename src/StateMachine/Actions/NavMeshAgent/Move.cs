/*
 * Shifts the agent once, on state entry, by the offset held in a vector parameter, relative to its
 * current position.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Move")]
    public sealed class Move : AbstractNavMeshAgentAction
    {
        [SerializeField]
        private Vector3Parameter offset;

        public override void OnStateEnter() {
            base.OnStateEnter();
            Agent.Move(offset);
        }
    }
}
