/*
 * Deactivates a menu through the menu manager on state entry, then sets an optional trigger
 * parameter when done. An empty or null menuName targets the manager's current menu; otherwise the
 * menu is looked up by name. Without immediately, the trigger waits for the manager to invoke the
 * callback; with immediately, it is set straight after deactivation. With no manager instance,
 * nothing runs.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.Extensions;
using elbeRo.Singleton;
using elbeRo.StateMachine.Parameters;
using elbeRo.UI.UGUI;
using elbeRo.UI.Window;

namespace elbeRo.StateMachine.Actions.UI
{
    [AddComponentMenu("UI/Deactivate Menu")]
    public sealed class DeactivateMenu : AbstractMenuAction
    {
        [SerializeField]
        private bool immediately = false;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, Optional = ParameterAttribute.OptionalType.Optional)]
        private TriggerParameter finishedTrigger = null;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            if (MenuManager.Instance)
            {
                Menu menu = string.IsNullOrEmpty(menuName) ? MenuManager.Instance.CurrentMenu : MenuManager.Instance.GetMenu(menuName);

                if (!immediately)
                {
                    MenuManager.Instance.DeactivateMenu(menu, OnTriggerFinish);
                }
                else
                {
                    MenuManager.Instance.DeactivateMenuImmediately(menu);

                    OnTriggerFinish();
                }
            }
        }

        private void OnTriggerFinish()
        {
            // An unassigned optional trigger is skipped rather than written.
            if (finishedTrigger.Parameter)
            {
                finishedTrigger.Value = true;
            }
        }
    }
}
