/*
 * When the state is entered, copies into a bool parameter whether the agent crosses off-mesh links
 * by itself, once, with no per-frame refresh.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Get Autotraverse OffMeshLink")]
    public sealed class GetAutotraverseOffMeshLink : AbstractNavMeshAgentAction
    {
        [SerializeField]
        private BoolParameter autoTraverseOffMeshLink;

        public override void OnStateEnter() {
            base.OnStateEnter();
            autoTraverseOffMeshLink.Value = Agent.autoTraverseOffMeshLink;
        }
    }
}
