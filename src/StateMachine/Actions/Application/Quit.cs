/*
 * On state entry, asks Unity to shut down the application through Application.Quit. In the editor
 * that call does nothing, so the effect is seen only in a built player.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Application
{
    [AddComponentMenu("Application/Application: Quit")]
    public sealed class Quit : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private StringParameter url;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            UnityEngine.Application.Quit();
        }
    }
}
