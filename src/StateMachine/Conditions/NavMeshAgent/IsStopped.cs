/*
 * Compares the cached NavMeshAgent's isStopped flag with the configured value, which defaults to
 * true. When the agent is absent, the Unity object test fails first and Validate returns false.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Is Stopped")]
    public sealed class IsStopped : AbstractNavMeshAgentCondition
    {
        #region Public properties

        [SerializeField]
        private bool isStopped = true;

        #endregion
        
        #region Implementation of ICondition

        public override bool Validate()
        {
            return CachedNavMeshAgent && CachedNavMeshAgent.isStopped.Equals(isStopped);
        }

        #endregion
    }
}
