/*
 * On each state entry, copies Unity's Application.streamingAssetsPath, the location of files
 * shipped unchanged with the build, into the referenced string parameter so later actions can load
 * from it.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Application
{
    [AddComponentMenu("Application/Application: Get Streaming Assets Path")]
    public sealed class GetStreamingAssetsPath : SerializedAction, IStateMachineAction
    {
        /// <summary>
        /// Limited to a parameter reference because the action stores its output here.
        /// </summary>
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private StringParameter streamingAssetsPath;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            streamingAssetsPath.Value = UnityEngine.Application.streamingAssetsPath;
        }
    }
}
