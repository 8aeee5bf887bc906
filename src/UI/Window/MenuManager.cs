using System;
using System.Collections.Generic;
using UnityEngine;
using elbeRo.Singleton;

namespace elbeRo.UI.Window
{
    /// <summary>
    /// Switches between the menus among its children. The menus in view form a stack, the current menu at its
    /// top: activating a menu takes the current one out of view (deactivated or hidden) unless the deactivation
    /// type is None, as for a dialog over a menu; deactivating a menu takes it off the stack.
    /// </summary>
    [AddComponentMenu("elbeRo/UI/Window/Menu Manager")]
    public class MenuManager : MonoBehaviourSingleton<MenuManager>
    {
        #region Private fields

        private readonly List<Menu> menuStack = new List<Menu>();

        #endregion

        #region Properties

        public Menu CurrentMenu
        {
            get { return menuStack.Count > 0 ? menuStack[menuStack.Count - 1] : null; }
        }

        public bool IsAnyDialogActive
        {
            get
            {
                IWindow[] windows = GetComponentsInChildren<IWindow>(true);

                for (int n = 0; n < windows.Length; n++)
                {
                    Menu menu = windows[n] as Menu;

                    if (menu && menu.IsDialog && menu.gameObject.activeInHierarchy && !menu.IsHiding)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        #endregion

        #region Public methods

        public Menu GetMenu(string menuName)
        {
            IWindow[] windows = GetComponentsInChildren<IWindow>(true);

            for (int n = 0; n < windows.Length; n++)
            {
                Menu menu = windows[n] as Menu;

                if (menu && menu.name == menuName)
                {
                    return menu;
                }
            }

            return null;
        }

        /// <summary>
        /// The current menu tweens out first, then the new one tweens in; onComplete is called when it is in.
        /// </summary>
        public void ActivateMenu(string menuName, Action onComplete, MenuDeactivationType deactivationType)
        {
            Menu menu = GetMenu(menuName);
            Menu previous = CurrentMenu;

            menuStack.Remove(menu);

            if (previous && previous != menu && deactivationType != MenuDeactivationType.None)
            {
                menuStack.Remove(previous);
                menuStack.Add(menu);
                previous.TweenOut(deactivationType, () => menu.TweenIn(onComplete));
            }
            else
            {
                menuStack.Add(menu);
                menu.TweenIn(onComplete);
            }
        }

        public void ActivateMenuImmediately(string menuName)
        {
            Menu menu = GetMenu(menuName);
            Menu previous = CurrentMenu;

            if (previous && previous != menu)
            {
                DeactivateMenuImmediately(previous);
            }

            menuStack.Remove(menu);
            menuStack.Add(menu);
            menu.SetActiveImmediately(true);
        }

        public void DeactivateMenu(Menu menu, Action onComplete)
        {
            menuStack.Remove(menu);
            menu.TweenOut(MenuDeactivationType.Deactivate, onComplete);
        }

        public void DeactivateMenuImmediately(Menu menu)
        {
            menuStack.Remove(menu);
            menu.SetActiveImmediately(false);
        }

        #endregion
    }
}
