/*
 * On state entry, passes the string held by the url parameter to Unity's Application.OpenURL,
 * which opens it with the platform's default handler, such as a browser for a web address.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Application
{
    [AddComponentMenu("Application/Application: Open URL")]
    public sealed class OpenURL : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private StringParameter url;

        // =============================================================================
        // Public methods
        // =============================================================================

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            UnityEngine.Application.OpenURL(url);
        }
    }
}
