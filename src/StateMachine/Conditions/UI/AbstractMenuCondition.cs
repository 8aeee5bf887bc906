/*
 * Base for UI conditions that target one menu, chosen by name through a WindowField selector
 * restricted to Menu.
 */
using UnityEngine;
using elbeRo.Attributes;
using elbeRo.UI.Window;

namespace elbeRo.StateMachine.Conditions.UI
{
    public abstract class AbstractMenuCondition : AbstractUICondition
    {
        #region Protected properties
        
        [SerializeField, WindowField(typeof(Menu))]
        protected string menuName;
        
        #endregion
    }
}
