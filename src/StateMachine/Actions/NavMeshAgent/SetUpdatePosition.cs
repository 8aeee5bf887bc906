/*
 * Uses a bool parameter to set whether the agent writes its simulated position to its transform,
 * on state entry and on each update when everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Set Update Position")]
    public sealed class SetUpdatePosition : AbstractNavMeshAgentAction
    {
        [SerializeField]
        private BoolParameter update;
        /// <summary>
        /// When off, later changes to the parameter take effect only on the next state entry.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter() {
            base.OnStateEnter();
            Agent.updatePosition = update;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if (everyFrame) {
                Agent.updatePosition = update;
            }
        }
    }
}
