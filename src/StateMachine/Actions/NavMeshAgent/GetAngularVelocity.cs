/*
 * Gets a weighted angular velocity for the agent from the NavMeshAgentExtension helper, passing
 * responseTime. It writes the value to a required float result on entry and, because everyFrame is
 * on by default, on each update.
 */
using elbeRo.Extensions;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Get Angular Velocity")]
    public sealed class GetAngularVelocity : AbstractNavMeshAgentAction
    {
        [SerializeField]
        private FloatParameter responseTime;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference,
            Optional = ParameterAttribute.OptionalType.Required)]
        private FloatParameter result;

        [SerializeField]
        private bool everyFrame = true;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            result.Value = NavMeshAgentExtension.GetWeightedAngularVelocity(Agent, responseTime.Value);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                // Updates reuse the agent cached on entry, so a different GameObject goes unseen
                // until the state is entered again.
                result.Value = NavMeshAgentExtension.GetWeightedAngularVelocity(Agent, responseTime.Value);
            }
        }
    }
}
