/*
 * Finds a window under the menu manager by its object name on state entry and stores its
 * GameObject in an output parameter.
 */
using UnityEngine;

using elbeRo.Attributes;
using elbeRo.Singleton;
using elbeRo.StateMachine.Parameters;
using elbeRo.UI.UGUI;
using elbeRo.UI.Window;

namespace elbeRo.StateMachine.Actions.UI
{
    [AddComponentMenu("UI/UI: Window")]
    public class GetWindow : AbstractMenuAction
    {
        [SerializeField, WindowField]
        protected string windowName;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private GameObjectParameter result = null;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // This form of GetComponentsInChildren skips inactive children but includes components
            // on the manager's own object.
            IWindow[] windows = MenuManager.Instance.GetComponentsInChildren<IWindow>();

            for (int n = 0; n < windows.Length; n++)
            {
                // Names are compared exactly and case-sensitively. The first match in hierarchy
                // order wins and the loop stops; with no match, result keeps whatever it held
                // before.
                if (windows[n].Object.name == windowName)
                {
                    // If the window's Object is not a GameObject, the as cast gives null.
                    result.Value = windows[n].Object as UnityEngine.GameObject;

                    break;
                }
            }
        }
    }
}
