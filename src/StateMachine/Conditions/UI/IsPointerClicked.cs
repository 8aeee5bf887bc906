/*
 * Passes after a pointer click on the GameObject parameter's object during the current state. On
 * entry it clears the flag and subscribes to that object's UGUIEventListener click event; the
 * handler latches the flag, and exit unsubscribes. The flag is reset only on entry, so once
 * clicked it stays true until the state is entered again.
 */
using UnityEngine;
using elbeRo.Extensions;
using elbeRo.UI.UGUI;

namespace elbeRo.StateMachine.Conditions.UI
{
    [AddComponentMenu("UI/UI: Is Pointer Clicked")]
    public sealed class IsPointerClicked : AbstractUICondition
    {
        #region Public properties

        [SerializeField]
        private Parameters.GameObjectParameter gameObject;

        #endregion
        
        #region Public AbstractUICondition implementation
        
        public override void OnStateEntered()
        {
            base.OnStateEntered();
            
            isValid = false;
            
            UGUIEventListener.
                Get(gameObject).
                onPointerClick += HandlePointerClickEvent;
        }

        public override void OnStateExit()
        {
            // Mirrors the subscription made in OnStateEntered. A handler left attached would keep
            // setting the flag after the state ends.
            UGUIEventListener.
                Get(gameObject).
                onPointerClick -= HandlePointerClickEvent;
            
            base.OnStateExit();
        }

        public override bool Validate()
        {
            return isValid;
        }
        
        #endregion
        
        #region Private methods

        private void HandlePointerClickEvent(UnityEngine.GameObject button)
        {
            isValid = true;
        }
        
        #endregion

        #region Private properties

        private bool isValid;
        
        #endregion
    }
}
