/*
 * On state entry, traces along the navigation mesh from the agent toward a target position and
 * stores the hit record when the trace is blocked.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;
using UnityEngine.AI;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Raycast")]
    public sealed class Raycast : AbstractNavMeshAgentAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private InstanceParameter result;
        [SerializeField]
        private Vector3Parameter targetPosition;

        public override void OnStateEnter() {
            base.OnStateEnter();
            // Raycast returns false when the target is reached unobstructed; result then keeps
            // whatever it held before.
            if (Agent.Raycast(targetPosition, out NavMeshHit hit)) {
                result.Value = hit;
            }
        }
    }
}
