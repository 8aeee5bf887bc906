/*
 * On each state entry, copies Unity's Application.identifier, the app's bundle or package
 * identifier, into the referenced string parameter for other actions to read.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Application
{
    [AddComponentMenu("Application/Application: Get Identifier")]
    public sealed class GetIdentifier : SerializedAction, IStateMachineAction
    {
        /// <summary>
        /// Limited to a parameter reference, since this is the output the action writes into.
        /// </summary>
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private StringParameter indentifier;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            indentifier.Value = UnityEngine.Application.identifier;
        }
    }
}
