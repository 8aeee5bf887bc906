/*
 * Looks up a menu by name on state entry and, if it is found, hides it. Hide is called when
 * immediately is false and TweenOut when it is true. A name that matches no menu does nothing.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.Singleton;
using elbeRo.StateMachine.Parameters;
using elbeRo.UI.Transition;
using elbeRo.UI.UGUI;
using elbeRo.UI.Window;

namespace elbeRo.StateMachine.Actions.UI
{
    [AddComponentMenu("UI/Hide Menu")]
    public sealed class HideMenu : AbstractMenuAction
    {
        [SerializeField]
        private bool immediately = false;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            Menu menu = MenuManager.Instance.GetMenu(menuName);

            if (menu)
            {
                if (!immediately)
                {
                    menu.Hide();
                }
                else
                {
                    menu.TweenOut();
                }
            }
        }
    }
}
