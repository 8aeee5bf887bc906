/*
 * Passes when a cached agent exists and its isOnNavMesh equals the flag. A missing agent fails
 * even when the flag is false.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Is On NavMesh")]
    public sealed class IsOnNavMesh : AbstractNavMeshAgentCondition
    {
        [SerializeField]
        private bool isOnNavMesh = true;

        public override bool Validate()
        {
            return CachedNavMeshAgent && CachedNavMeshAgent.isOnNavMesh.Equals(isOnNavMesh);
        }
    }
}
