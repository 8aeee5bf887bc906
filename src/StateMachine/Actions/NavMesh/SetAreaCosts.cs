/*
 * On state entry, sets the NavMesh path cost for the area chosen in areaIndex to the costs
 * parameter.
 */
using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;
using UnityEngine;
using UnityEngine.AI;

namespace elbeRo.StateMachine.Actions.NavMesh
{
    [AddComponentMenu("NavMesh/NavMesh: Set Area Costs")]
    public sealed class SetAreaCosts : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        [AreaIndex]
        private int areaIndex;

        [SerializeField]
        private FloatParameter costs = 0f;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // The static NavMesh class sets the cost for the whole NavMesh system, not for one
            // agent; costs defaults to 0.
            UnityEngine.AI.NavMesh.SetAreaCost(areaIndex, costs);
        }
    }
}
