using System;
using System.Collections.Generic;
using UnityEngine;
using elbeRo.UI.Transition;

namespace elbeRo.UI.Window
{
    /// <summary>
    /// A menu or dialog under the MenuManager. It comes into view by tweening its transitions in and goes out of
    /// view by tweening them out, after which it is deactivated or only hidden. Show and Hide start that on the
    /// next frame, TweenIn and TweenOut at once; while a tween runs the menu is pending.
    /// </summary>
    [AddComponentMenu("elbeRo/UI/Window/Menu")]
    public class Menu : MonoBehaviour, IWindow
    {
        #region Serialized fields

        [SerializeField]
        private List<AbstractTransition> transitions = new List<AbstractTransition>();

        [SerializeField]
        private bool isDialog;

        #endregion

        #region Private fields

        private MenuState state = MenuState.Deactivated;

        private bool isHiding = true;

        private bool isTweening;

        #endregion

        #region Properties

        public UnityEngine.Object Object
        {
            get { return gameObject; }
        }

        public bool IsDialog
        {
            get { return isDialog; }
        }

        public MenuState State
        {
            get { return state; }
        }

        public bool IsPending
        {
            get { return state == MenuState.PendingActivation || state == MenuState.PendingDeactivation; }
        }

        /// <summary>
        /// Whether the menu is hidden or going out of view.
        /// </summary>
        public bool IsHiding
        {
            get { return isHiding; }
        }

        #endregion

        #region Public methods

        public void Show()
        {
            isHiding = false;
            state = MenuState.PendingActivation;
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            isHiding = true;
            state = MenuState.PendingDeactivation;
        }

        public void TweenIn(Action onComplete = null)
        {
            isHiding = false;
            state = MenuState.PendingActivation;
            isTweening = true;
            gameObject.SetActive(true);

            transitions.TweenIn(-1, () =>
            {
                isTweening = false;
                state = MenuState.Active;

                if (onComplete != null)
                {
                    onComplete();
                }
            });
        }

        public void TweenOut(MenuDeactivationType deactivationType = MenuDeactivationType.Hide, Action onComplete = null)
        {
            isHiding = true;
            state = MenuState.PendingDeactivation;
            isTweening = true;

            transitions.TweenOut(-1, () =>
            {
                isTweening = false;
                state = MenuState.Deactivated;

                if (deactivationType == MenuDeactivationType.Deactivate)
                {
                    gameObject.SetActive(false);
                }

                if (onComplete != null)
                {
                    onComplete();
                }
            });
        }

        /// <summary>
        /// Puts the menu in or out of view at once, its transitions at their end.
        /// </summary>
        public void SetActiveImmediately(bool active)
        {
            isTweening = false;
            isHiding = !active;
            state = active ? MenuState.Active : MenuState.Deactivated;
            transitions.GoTo(active ? 0f : 1f);
            gameObject.SetActive(active);
        }

        #endregion

        #region Unity methods

        private void Update()
        {
            if (!isTweening)
            {
                if (state == MenuState.PendingActivation)
                {
                    TweenIn();
                }
                else if (state == MenuState.PendingDeactivation)
                {
                    TweenOut();
                }
            }
        }

        #endregion
    }
}
