/*
 * Passes once a swipe in the allowed direction is recognized. It builds a TouchKit swipe
 * recognizer from the serialized direction, minimum distance and allowed variance, and its event
 * latches the base class's flag.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.TouchKit
{
    [AddComponentMenu("TouchKit/TouchKit: Swipe Gesture")]
    public sealed class SwipeGesture : AbstractGestureCondition
    {
        #region Public properties

        /// <summary>
        /// The default accepts swipes in any direction.
        /// </summary>
        [SerializeField]
        private TKSwipeDirection swipeDirection = TKSwipeDirection.All;
        
        [SerializeField]
        private float minimumDistance = 40;

        [SerializeField]
        private float allowedVariance = 35;
        
        #endregion
		
        #region Public overrides AbstractGestureCondition

        protected override TKAbstractGestureRecognizer CreateGestureRecognizer()
        {
            // These settings are read only here, when the base class first creates the recognizer;
            // later edits do not reach an existing recognizer.
            var recognizer = new TKSwipeRecognizer(swipeDirection, minimumDistance, allowedVariance);
            recognizer.gestureRecognizedEvent += HandleSwipeRecognizedEvent;
            
            return recognizer;
        }
        
        #endregion

        #region Private methods

        private void HandleSwipeRecognizedEvent(TKSwipeRecognizer swipeRecognizer)
        {
            SetValid(true);	
        }
        
        #endregion
    }
}
