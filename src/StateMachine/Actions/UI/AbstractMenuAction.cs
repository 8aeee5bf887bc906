/*
 * Adds a menu name to the UI action base, for actions that look up a menu through the menu
 * manager.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;
using elbeRo.UI.UGUI;
using elbeRo.UI.Window;

namespace elbeRo.StateMachine.Actions.UI
{
    public abstract class AbstractMenuAction : AbstractUIAction
    {
        [SerializeField, WindowField(typeof(Menu))]
        protected string menuName;
    }
}
