/*
 * On state entry, sets the interactable flag of the UI event listener for the button GameObject to
 * the interactable parameter. It runs once and has no per-frame mode.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.Singleton;
using elbeRo.StateMachine.Parameters;
using elbeRo.UI.UGUI;

namespace elbeRo.StateMachine.Actions.UI
{
    [AddComponentMenu("UI/Set Interactable")]
    public sealed class SetInteractable : AbstractUIAction
    {
        [SerializeField]
        private GameObjectParameter button;

        [SerializeField]
        private BoolParameter interactable = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // An empty or destroyed button reference skips the call.
            if (button.Value)
            {
                UGUIEventListener.Get(button).Interactable = interactable;
            }
        }
    }
}
