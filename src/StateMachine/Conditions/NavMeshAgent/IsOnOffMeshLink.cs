/*
 * Passes when a cached agent exists and its isOnOffMeshLink equals the flag. A missing agent fails
 * whatever the flag holds.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Is On OffMeshLink")]
    public sealed class IsOnOffMeshLink : AbstractNavMeshAgentCondition
    {
        [SerializeField]
        private bool isOnOffMeshLink = true;

        public override bool Validate()
        {
            return CachedNavMeshAgent && CachedNavMeshAgent.isOnOffMeshLink.Equals(isOnOffMeshLink);
        }
    }
}
