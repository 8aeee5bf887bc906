/*
 * On each state entry, copies the application version string from Unity's player settings
 * (Application.version) into the referenced string parameter for other actions to read.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Application
{
    [AddComponentMenu("Application/Application: Get Version")]
    public sealed class GetVersion : SerializedAction, IStateMachineAction
    {
        /// <summary>
        /// Limited to a parameter reference because the action writes its result into it.
        /// </summary>
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private StringParameter version;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            version.Value = UnityEngine.Application.version;
        }
    }
}
