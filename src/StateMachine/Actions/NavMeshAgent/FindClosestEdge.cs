/*
 * On entry, finds the NavMesh edge nearest the agent and stores the NavMeshHit in result.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;
using UnityEngine.AI;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Find Closest Edge")]
    public sealed class FindClosestEdge : AbstractNavMeshAgentAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private InstanceParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            UnityEngine.AI.NavMeshHit hit;

            // Result is written only when an edge is found; otherwise it keeps the value it held
            // before.
            if (Agent.FindClosestEdge(out hit))
            {
                result.Value = hit;
            }
        }
    }
}
