/*
 * Passes when the cached agent is on a NavMesh and the result of remainingDistance <=
 * stoppingDistance equals the equals flag.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Reached Target")]
    public sealed class HasReachedTarget : AbstractNavMeshAgentCondition
    {
        [SerializeField]
        private bool equals = true;

        public override bool Validate()
        {
            // The <= operator binds before ==, so a remaining distance of 0.4 with a stopping
            // distance of 0.5 gives true, which matches the default flag.
            return CachedNavMeshAgent &&
                   CachedNavMeshAgent.isOnNavMesh &&
                   CachedNavMeshAgent.remainingDistance <= CachedNavMeshAgent.stoppingDistance == equals;
        }
    }
}
