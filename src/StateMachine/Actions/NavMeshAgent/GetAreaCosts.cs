/*
 * Reads the agent's traversal cost for one navigation area when the state is entered and writes it
 * into a float parameter; the value is not refreshed while the state stays active.
 */
using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;
using UnityEngine;
using UnityEngine.AI;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Get Area Costs")]
    public sealed class GetAreaCosts : AbstractNavMeshAgentAction
    {
        /// <summary>
        /// Index of a single navigation area, not a bit mask.
        /// </summary>
        [SerializeField, NavMeshArea]
        private int areaIndex;
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;

        public override void OnStateEnter() {
            base.OnStateEnter();
            result.Value = Agent.GetAreaCost(areaIndex);
        }
    }
}
