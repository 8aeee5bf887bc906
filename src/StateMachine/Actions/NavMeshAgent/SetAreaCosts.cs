/*
 * When the state is entered, overrides the cost of one navigation area for this agent only with a
 * float parameter; path planning then favours cheaper areas.
 */
using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Set Area Costs")]
    public sealed class SetAreaCosts : AbstractNavMeshAgentAction
    {
        [SerializeField, NavMeshArea]
        private int areaIndex;
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter costs;

        public override void OnStateEnter() {
            base.OnStateEnter();
            Agent.SetAreaCost(areaIndex, costs);
        }
    }
}
