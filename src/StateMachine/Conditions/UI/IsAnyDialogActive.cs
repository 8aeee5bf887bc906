/*
 * Passes when MenuManager's any-dialog-active flag equals the expected value, which defaults to
 * true. With active set to false, it passes while no dialog is shown.
 */
using UnityEngine;
using elbeRo.UI.Window;

namespace elbeRo.StateMachine.Conditions.UI
{
    [AddComponentMenu("UI/UI: Is Any Dialog Active")]
    public sealed class IsAnyDialogActive : AbstractUICondition
    {
        #region Public properties
        
        [SerializeField]
        private bool active = true;
        
        #endregion
        
        #region Implementation of ICondition
        
        public override bool Validate()
        {
            return MenuManager.Instance.IsAnyDialogActive == active;
        }

        #endregion   
    }
}
