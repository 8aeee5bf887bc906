/*
 * On each state entry, copies the product name from Unity's player settings
 * (Application.productName) into the referenced string parameter so other actions in the state
 * machine can use it.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Application
{
    [AddComponentMenu("Application/Application: Get Product Name")]
    public sealed class GetProductName : SerializedAction, IStateMachineAction
    {
        /// <summary>
        /// Limited to a parameter reference, since it receives the output.
        /// </summary>
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private StringParameter productName;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            productName.Value = UnityEngine.Application.productName;
        }
    }
}
