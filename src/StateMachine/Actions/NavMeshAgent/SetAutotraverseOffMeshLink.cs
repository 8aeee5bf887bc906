/*
 * On state entry, uses a bool parameter to set whether the agent crosses off-mesh links by itself;
 * GetAutotraverseOffMeshLink reads the same flag.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Set Autotraverse OffMeshLink")]
    public sealed class SetAutotraverseOffMeshLink : AbstractNavMeshAgentAction
    {
        [SerializeField]
        private BoolParameter autoTraverseOffMeshLink;

        public override void OnStateEnter() {
            base.OnStateEnter();
            Agent.autoTraverseOffMeshLink = autoTraverseOffMeshLink;
        }
    }
}
