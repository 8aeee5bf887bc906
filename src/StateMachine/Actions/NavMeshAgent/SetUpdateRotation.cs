/*
 * Uses a bool parameter to set whether the agent turns its transform to face its movement, on
 * state entry and on each update when everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Set Update Rotation")]
    public sealed class SetUpdateRotation : AbstractNavMeshAgentAction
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
            Agent.updateRotation = update;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if (everyFrame) {
                Agent.updateRotation = update;
            }
        }
    }
}
