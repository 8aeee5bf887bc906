/*
 * On each state entry, reads Unity's current Application.targetFrameRate into the referenced int
 * parameter; the value is read fresh each time, so it reflects any change made since the last
 * entry.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Application
{
    [AddComponentMenu("Application/Application: Get Target FrameRate")]
    public sealed class GetTargetFrameRate : SerializedAction, IStateMachineAction
    {
        /// <summary>
        /// Limited to a parameter reference, since it receives the value.
        /// </summary>
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private IntParameter targetFrameRate;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            targetFrameRate.Value = UnityEngine.Application.targetFrameRate;
        }
    }
}
