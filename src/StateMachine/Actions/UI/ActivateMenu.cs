/*
 * Activates a named menu through the menu manager when its state is entered, then sets an optional
 * trigger parameter once activation is done. Without immediately, the manager receives
 * OnTriggerFinish as a callback and decides when to call it. With immediately, activation and the
 * trigger both happen within this call. If no manager instance exists, nothing happens and the
 * trigger is never set.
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
    [AddComponentMenu("UI/Activate Menu")]
    public sealed class ActivateMenu : AbstractMenuAction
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
                if (!immediately)
                {
                    MenuManager.Instance.ActivateMenu(menuName, OnTriggerFinish, MenuDeactivationType.Deactivate);
                }
                else
                {
                    MenuManager.Instance.ActivateMenuImmediately(menuName);

                    OnTriggerFinish();
                }
            }
        }

        private void OnTriggerFinish()
        {
            // When the optional trigger is left unassigned, this check fails and finishing writes
            // nothing.
            if (finishedTrigger.Parameter)
            {
                finishedTrigger.Value = true;
            }
        }
    }
}
