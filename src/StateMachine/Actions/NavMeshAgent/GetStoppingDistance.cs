/*
 * Copies the agent's stopping distance into a float parameter on state entry, and again on each
 * update when everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Get Stopping Distance")]
    public sealed class GetStoppingDistance : AbstractNavMeshAgentAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;
        /// <summary>
        /// Without it, later changes are not reflected, such as those from SetStoppingDistance
        /// running every frame in the same state.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter() {
            base.OnStateEnter();
            result.Value = Agent.stoppingDistance;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if (everyFrame) {
                result.Value = Agent.stoppingDistance;
            }
        }
    }
}
