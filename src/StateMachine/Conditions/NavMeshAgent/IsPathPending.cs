/*
 * Passes when the cached NavMeshAgent's pathPending flag equals the configured value, which
 * defaults to true. A missing agent short-circuits the && and fails the check for either
 * expectation.
 */
using System;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Is Path Pending")]
    public sealed class IsPathPending : AbstractNavMeshAgentCondition
    {
        #region Public properties

        [SerializeField]
        private bool pathPending = true;

        #endregion
        
        #region Implementation of ICondition

        public override bool Validate()
        {
            return CachedNavMeshAgent && CachedNavMeshAgent.pathPending.Equals(pathPending);
        }

        #endregion
    }
}
