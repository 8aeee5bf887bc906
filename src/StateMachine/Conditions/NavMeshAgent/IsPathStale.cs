/*
 * Passes when the cached NavMeshAgent's isPathStale flag matches the serialized expectation, which
 * defaults to true. A missing agent short-circuits the && and returns false for either
 * expectation.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Is Path Stale")]
    public sealed class IsPathStale : AbstractNavMeshAgentCondition
    {
        #region Public properties

        [SerializeField]
        private bool isPathStale = true;

        #endregion
        
        #region Implementation of ICondition

        public override bool Validate()
        {
            return CachedNavMeshAgent && CachedNavMeshAgent.isPathStale.Equals(isPathStale);
        }

        #endregion
    }
}
