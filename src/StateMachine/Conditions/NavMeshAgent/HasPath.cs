/*
 * Passes when a cached agent exists and its hasPath equals the flag. With no cached agent the
 * condition fails whatever the flag holds.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Has Path")]
    public sealed class HasPath : AbstractNavMeshAgentCondition
    {
        [SerializeField]
        private bool hasPath = true;

        public override bool Validate()
        {
            return CachedNavMeshAgent && CachedNavMeshAgent.hasPath.Equals(hasPath);
        }
    }
}
