/*
 * Copies the agent's current off-mesh link data into an instance parameter when the state is
 * entered, and again on each update if everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Get Current OffMeshLinkData")]
    public sealed class GetCurrentOffMeshLinkData : AbstractNavMeshAgentAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private InstanceParameter result;
        /// <summary>
        /// When off, the parameter keeps the entry-time snapshot even after the agent moves onto or
        /// off a link.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter() {
            base.OnStateEnter();
            result.Value = Agent.currentOffMeshLinkData;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if (everyFrame) {
                result.Value = Agent.currentOffMeshLinkData;
            }
        }
    }
}
