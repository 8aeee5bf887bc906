/*
 * Sets the agent's maximum movement speed from a float parameter on state entry, and on every
 * update when everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Set Speed")]
    public sealed class SetSpeed : AbstractNavMeshAgentAction
    {
        [SerializeField]
        private FloatParameter speed;
        /// <summary>
        /// Lets the speed follow a parameter that other actions change during the state.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter() {
            base.OnStateEnter();
            Agent.speed = speed;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if (everyFrame) {
                Agent.speed = speed;
            }
        }
    }
}
