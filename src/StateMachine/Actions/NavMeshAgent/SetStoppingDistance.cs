/*
 * Sets how close to its destination the agent stops, from a float parameter on state entry and on
 * every update when everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Set Stopping Distance")]
    public sealed class SetStoppingDistance : AbstractNavMeshAgentAction
    {
        [SerializeField]
        private FloatParameter distance;
        /// <summary>
        /// Keep this on when the distance parameter changes while the state runs.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter() {
            base.OnStateEnter();
            Agent.stoppingDistance = distance;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if (everyFrame) {
                Agent.stoppingDistance = distance;
            }
        }
    }
}
