/*
 * On state entry, limits the navigation areas the agent may path through to those whose bits are
 * set in the mask.
 */
using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Set Area Mask")]
    public sealed class SetAreaMask : AbstractNavMeshAgentAction
    {
        [SerializeField, AreaMask]
        private int areaMask;

        public override void OnStateEnter() {
            base.OnStateEnter();
            Agent.areaMask = areaMask;
        }
    }
}
