/*
 * Projects the agent's desired velocity onto its facing direction and writes the projected vector
 * and its length to parameters, on state entry and, with everyFrame, on every update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Get Projected Velocity")]
    public sealed class GetProjectedVelocity : AbstractNavMeshAgentAction
    {
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional)]
        private Vector3Parameter result;
        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional)]
        private FloatParameter magnitude;
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter() {
            base.OnStateEnter();
            // Example: a desired velocity of (3,0,4) with forward (0,0,1) gives (0,0,4); the
            // sideways 3 is dropped.
            result.Value = UnityEngine.Vector3.Project(Agent.desiredVelocity, Agent.transform.forward);
            // Magnitude has no sign, so a desired velocity of (0,0,-2) while facing (0,0,1) still
            // yields 2.
            magnitude.Value = result.Value.magnitude;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if (everyFrame) {
                result.Value = UnityEngine.Vector3.Project(Agent.desiredVelocity, Agent.transform.forward);
                magnitude.Value = result.Value.magnitude;
            }
        }
    }
}
