/*
 * On state entry, finds the NavMesh point nearest sourcePosition within maxDistance, limited to
 * the areas in areaMask. It stores the NavMeshHit in result and the hit's position in
 * sampledPosition. By default the search starts from the world origin and covers any distance and
 * every area.
 */
using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;
using UnityEngine;
using UnityEngine.AI;

namespace elbeRo.StateMachine.Actions.NavMesh
{
    [AddComponentMenu("NavMesh/NavMesh: Sample Position")]
    public sealed class SamplePosition : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference,
            Optional = ParameterAttribute.OptionalType.Optional)]
        [Tooltip("The result is a NavMeshHit")]
        private InstanceParameter result;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference,
            Optional = ParameterAttribute.OptionalType.Optional)]
        private Vector3Parameter sampledPosition;

        [SerializeField]
        private Vector3Parameter sourcePosition = UnityEngine.Vector3.zero;

        [SerializeField]
        [AreaMask]
        private int areaMask = -1;

        /// <summary>
        /// Infinity means no distance limit, so any point on the mesh can be returned.
        /// </summary>
        [SerializeField]
        private FloatParameter maxDistance = float.PositiveInfinity;
        
        public override void OnStateEnter()
        {
            base.OnStateEnter();

            UnityEngine.AI.NavMeshHit hit;

            UnityEngine.AI.NavMesh.SamplePosition(sourcePosition, out hit, maxDistance, areaMask);
            result.Value = hit;
            // The position is copied out of the hit so later actions can use it without unpacking
            // the NavMeshHit.
            sampledPosition.Value = hit.position;
        }
    }
}
