/*
 * Sends the agent toward either a target object's position or a fixed point, on state entry and,
 * with everyFrame, on each update, so that a moving target is followed.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Set Destination")]
    public sealed class SetDestination : AbstractNavMeshAgentAction
    {
        [SerializeField]
        private Vector3Parameter destination;
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional)]
        private GameObjectParameter target;
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter() {
            base.OnStateEnter();
            UpdateDestination();
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if (everyFrame) {
                UpdateDestination();
            }
        }

        private void UpdateDestination() {
            // Calling SetDestination on an agent that is not placed on a navigation mesh logs an
            // error, so such agents are skipped.
            if (Agent.isOnNavMesh) {
                // A live target wins; an unassigned or destroyed object tests false, and
                // destination is used instead.
                Agent.SetDestination(target.Value ? target.Value.transform.position : destination.Value);
            }
        }
    }
}
