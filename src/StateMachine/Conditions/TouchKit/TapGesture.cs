/*
 * Passes once a tap is recognized. It builds a TouchKit tap recognizer from the maximum duration
 * and maximum movement, and its event sets the base class's flag.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.TouchKit
{
	[AddComponentMenu("TouchKit/TouchKit: Tap Gesture")]
    public sealed class TapGesture : AbstractGestureCondition
    {
        #region Public properties
		
        [SerializeField]
        private float maxDurationForTapConsideration = 0.5f;

        [SerializeField]
        private float maxDeltaMovementForTapConsideration = 5;
		
        #endregion
		
        #region Public overrides AbstractGestureCondition

        protected override TKAbstractGestureRecognizer CreateGestureRecognizer()
        {
            // Both limits are read only when the base class first creates the recognizer; changing
            // them afterwards has no effect on it.
            var recognizer = new TKTapRecognizer(maxDurationForTapConsideration, maxDeltaMovementForTapConsideration);
            recognizer.gestureRecognizedEvent += HandleTapRecognizedEvent;
            
            return recognizer;
        }
		
        #endregion


        #region Private methods

        private void HandleTapRecognizedEvent(TKTapRecognizer tapRecognizer)
        {
            SetValid(true);	
        }
        
        #endregion
    }
}
