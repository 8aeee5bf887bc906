/*
 * Copies the agent's configured maximum speed, not its current velocity, into a float parameter on
 * state entry and optionally on every update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Get Speed")]
    public sealed class GetSpeed : AbstractNavMeshAgentAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;
        /// <summary>
        /// Only matters when something else changes the agent's speed setting while this state
        /// runs.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter() {
            base.OnStateEnter();
            result.Value = Agent.speed;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if (everyFrame) {
                result.Value = Agent.speed;
            }
        }
    }
}
