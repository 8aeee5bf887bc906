/*
 * Halts the agent's movement along its path by setting isStopped on state entry, and again on each
 * update when everyFrame is set.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Stop")]
    public sealed class Stop : AbstractNavMeshAgentAction
    {
        /// <summary>
        /// Repeating the stop overrides a Resume or any other action that clears the flag during
        /// the same state.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter() {
            base.OnStateEnter();
            StopAgent();
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if (everyFrame) {
                StopAgent();
            }
        }

        private void StopAgent() {
            Agent.isStopped = true;
        }
    }
}
