/*
 * Sets the agent's avoidance priority from an int parameter on state entry; Unity treats lower
 * numbers, within 0 to 99, as more important.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Set Avoidance Priority")]
    public sealed class SetAvoidancePriority : AbstractNavMeshAgentAction
    {
        [SerializeField]
        private IntParameter avoidancePriority;

        public override void OnStateEnter() {
            base.OnStateEnter();
            Agent.avoidancePriority = avoidancePriority;
        }
    }
}
