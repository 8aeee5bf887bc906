using UnityEngine;
using elbeRo.UI.Window;

namespace elbeRo.StateMachine.Conditions.UI
{
    /// <summary>
    /// Base of the conditions on a dialog: the window of that name under the MenuManager, and its Menu if it has one.
    /// </summary>
    public abstract class AbstractDialogCondition : AbstractUICondition
    {
        #region Protected properties

        [SerializeField, WindowField(typeof(Menu))]
        protected string dialogName;

        protected UnityEngine.GameObject dialogGameObject
        {
            get
            {
                IWindow[] windows = MenuManager.Instance.GetComponentsInChildren<IWindow>(true);

                for (int n = 0; n < windows.Length; n++)
                {
                    if (windows[n].Object.name == dialogName)
                    {
                        return windows[n].Object as UnityEngine.GameObject;
                    }
                }

                return null;
            }
        }

        protected Menu dialogInstance
        {
            get
            {
                UnityEngine.GameObject dialog = dialogGameObject;

                return dialog ? dialog.GetComponent<Menu>() : null;
            }
        }

        #endregion
    }
}
