/*
 * Sets the agent's maximum turning speed, in degrees per second, from a float parameter on state
 * entry, and on every update when everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Set Angular Speed")]
    public sealed class SetAngularSpeed : AbstractNavMeshAgentAction
    {
        [SerializeField]
        private FloatParameter angularSpeed;
        /// <summary>
        /// Lets a parameter changed by other actions keep driving the turn rate while the state
        /// runs.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter() {
            base.OnStateEnter();
            Agent.angularSpeed = angularSpeed;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if (everyFrame) {
                Agent.angularSpeed = angularSpeed;
            }
        }
    }
}
