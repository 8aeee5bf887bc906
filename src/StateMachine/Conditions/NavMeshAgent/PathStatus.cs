/*
 * Passes when the cached NavMeshAgent's current path status equals the chosen NavMeshPathStatus.
 * Without an agent it returns false.
 */
using UnityEngine;
using UnityEngine.AI;

namespace elbeRo.StateMachine.Conditions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Path Status")]
    public sealed class PathStatus : AbstractNavMeshAgentCondition
    {
        #region Public properties

        /// <summary>
        /// Left unset, this holds the enum's first member, PathComplete.
        /// </summary>
        [SerializeField]
        private NavMeshPathStatus pathStatus;

        #endregion
        
        #region Implementation of ICondition

        public override bool Validate()
        {
            return CachedNavMeshAgent && CachedNavMeshAgent.pathStatus.Equals(pathStatus);
        }

        #endregion
    }
}
