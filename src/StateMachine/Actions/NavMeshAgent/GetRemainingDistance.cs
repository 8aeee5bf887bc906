/*
 * Copies the agent's remaining distance along its current path into a float parameter on state
 * entry, and on each update when everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Get Remaining Distance")]
    public sealed class GetRemainingDistance : AbstractNavMeshAgentAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;
        /// <summary>
        /// The distance shrinks as the agent moves, so without this flag the parameter stays at its
        /// entry value.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter() {
            base.OnStateEnter();
            result.Value = Agent.remainingDistance;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if (everyFrame) {
                result.Value = Agent.remainingDistance;
            }
        }
    }
}
