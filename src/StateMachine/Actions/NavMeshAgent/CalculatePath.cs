/*
 * On state entry, stores a fresh NavMeshPath in path and has the agent compute a route to target
 * into it.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Calculate Path")]
    public sealed class CalculatePath : AbstractNavMeshAgentAction
    {
        [SerializeField]
        private Vector3Parameter target;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private InstanceParameter path;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            path.Value = new UnityEngine.AI.NavMeshPath();

            // The instance just stored is read back and filled in place, so the parameter holds
            // the computed path once this returns.
            Agent.CalculatePath(target, path.Value as UnityEngine.AI.NavMeshPath);
        }
    }
}
