/*
 * On state entry, walks the agent's current path until it leaves the allowed areas or passes the
 * maximum distance, then writes the sampled hit and its position to parameters.
 */
using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;
using UnityEngine;
using UnityEngine.AI;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Sample Path Position")]
    public sealed class SamplePathPosition : AbstractNavMeshAgentAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional)]
        private InstanceParameter result;
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional)]
        private Vector3Parameter sampledPosition;
        /// <summary>
        /// -1 has every bit set, so by default every navigation area is allowed.
        /// </summary>
        [SerializeField, AreaMask]
        private int areaMask = -1;
        /// <summary>
        /// Infinity means the whole path is sampled unless an area check stops the walk first.
        /// </summary>
        [SerializeField]
        private FloatParameter maxDistance = float.PositiveInfinity;

        public override void OnStateEnter() {
            base.OnStateEnter();
            Agent.SamplePathPosition(areaMask, maxDistance, out NavMeshHit hit);
            result.Value = hit;
            sampledPosition.Value = hit.position;
        }
    }
}
