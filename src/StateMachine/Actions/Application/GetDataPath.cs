/*
 * On each state entry, copies Unity's Application.dataPath into the referenced string parameter so
 * later actions in the state machine can read the folder where the game's data lives.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Application
{
    [AddComponentMenu("Application/Application: Get Data Path")]
    public sealed class GetDataPath : SerializedAction, IStateMachineAction
    {
        /// <summary>
        /// Limited to a parameter reference because the action writes its result into it rather
        /// than reading it.
        /// </summary>
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private StringParameter dataPath;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            dataPath.Value = UnityEngine.Application.dataPath;
        }
    }
}
