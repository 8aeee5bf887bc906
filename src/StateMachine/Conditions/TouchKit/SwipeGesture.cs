using UnityEngine;

namespace elbeRo.StateMachine.Conditions.TouchKit
{
    [AddComponentMenu("TouchKit/TouchKit: Swipe Gesture")]
    public sealed class SwipeGesture : AbstractGestureCondition
    {
        #region Public properties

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
            var res = new TKSwipeRecognizer(swipeDirection, minimumDistance, allowedVariance);
            res.gestureRecognizedEvent += HandleSwipeRecognizedEvent;
            
            return res;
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
