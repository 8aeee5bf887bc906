/*
 * Checks whether a dialog is showing and compares the result with the expected flag, which
 * defaults to true.
 */
using UnityEngine;
using elbeRo.UI.Window;

namespace elbeRo.StateMachine.Conditions.UI
{
    [AddComponentMenu("UI/UI: Is Dialog Active")]
    public sealed class IsDialogActive : AbstractDialogCondition
    {
        #region Public properties
        
        [SerializeField]
        private bool active = true;
        
        #endregion
        
        #region Implementation of ICondition
        
        public override bool Validate()
        {
            if (dialogGameObject)
            {
                if (dialogInstance != null)
                {
                    // Evaluates as !IsPending && (!IsHiding == active). A pending dialog therefore
                    // fails both expectations, and a visible, non-hiding one passes only when
                    // active is true.
                    return dialogInstance.IsPending == false && !dialogInstance.IsHiding == active;
                }

                // Without a dialog instance, the GameObject's activeInHierarchy is compared
                // instead. With no GameObject at all, the check defers to the base class.
                return dialogGameObject.activeInHierarchy == active;
            }
            
            return base.Validate();
        }
        
        #endregion
    }
}
