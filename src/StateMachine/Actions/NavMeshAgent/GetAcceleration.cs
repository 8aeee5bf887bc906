/*
 * Copies the agent's acceleration setting into a float result once per state entry. Later changes
 * to the agent go unseen while the state stays active.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.NavMeshAgent
{
    [AddComponentMenu("NavMeshAgent/NavMeshAgent: Get Acceleration")]
    public sealed class GetAcceleration : AbstractNavMeshAgentAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter result;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            result.Value = Agent.acceleration;
        }
    }
}
