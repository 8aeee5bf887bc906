/*
 * On each state entry, copies Unity's Application.persistentDataPath, the per-user folder that
 * keeps files between runs, into the referenced string parameter so later actions can build save
 * paths from it.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Application
{
    [AddComponentMenu("Application/Application: Get Persistent Data Path")]
    public sealed class GetPersistentDataPath : SerializedAction, IStateMachineAction
    {
        /// <summary>
        /// Limited to a parameter reference because the action writes its output here.
        /// </summary>
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private StringParameter persistentDataPath;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            persistentDataPath.Value = UnityEngine.Application.persistentDataPath;
        }
    }
}
