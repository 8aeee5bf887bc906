/*
 * Looks up a menu by name through MenuManager and compares whether it is showing with the active
 * parameter, which defaults to true.
 */
using elbeRo.UI.Window;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.UI
{
    [AddComponentMenu("UI/UI: Is Menu Active")]
    public sealed class IsMenuActive : AbstractMenuCondition
    {
        #region Public properties

        [SerializeField]
        private Parameters.BoolParameter active = true;
        
        #endregion
        
        #region Implemenation of ICondition
        
        public override bool Validate()
        {
            if (MenuManager.Instance)
            {
                var instance = MenuManager.Instance.GetMenu(menuName);
            
                if (instance)
                {
                    // A pending menu fails whatever is expected; otherwise activeInHierarchy is
                    // compared with the expected value.
                    return instance.IsPending == false && instance.gameObject.activeInHierarchy == active.Value;
                }
            }

            // A missing manager or an unknown menu name falls through to SerializedCondition's
            // default, which passes.
            return base.Validate();
        }

        #endregion   
    }
}
