// Part of the TouchKit replacement: a swipe is one finger that comes up at least the minimum distance (pixels) from
// where it went down along one of the directions to detect (screen up is +y), and no farther than the allowed
// variance (pixels) across that direction.
using System;
using UnityEngine;

public class TKSwipeRecognizer : TKAbstractGestureRecognizer
{
	public event Action<TKSwipeRecognizer> gestureRecognizedEvent;

	private TKSwipeDirection _swipesToDetect;
	private float _minimumDistance;
	private float _allowedVariance;
	private int _fingerId;
	private Vector2 _startPoint;

	public TKSwipeRecognizer(TKSwipeDirection swipesToDetect, float minimumDistance, float allowedVariance)
	{
		_swipesToDetect = swipesToDetect;
		_minimumDistance = minimumDistance;
		_allowedVariance = allowedVariance;
	}

	internal override void recognizeTouches(Touch[] touches)
	{
		foreach (Touch touch in touches)
		{
			if (touch.phase == TouchPhase.Began && state == TKGestureRecognizerState.Possible)
			{
				state = TKGestureRecognizerState.Began;
				_fingerId = touch.fingerId;
				_startPoint = touch.position;
			}
			else if (state != TKGestureRecognizerState.Possible && touch.fingerId == _fingerId && !isDown(touch))
			{
				state = TKGestureRecognizerState.Possible;
				Vector2 move = touch.position - _startPoint;
				bool horizontal = Mathf.Abs(move.x) >= Mathf.Abs(move.y);
				float along = horizontal ? move.x : move.y;
				float across = horizontal ? move.y : move.x;
				TKSwipeDirection direction = horizontal ? (along < 0 ? TKSwipeDirection.Left : TKSwipeDirection.Right) : (along < 0 ? TKSwipeDirection.Down : TKSwipeDirection.Up);
				if (touch.phase == TouchPhase.Ended && Mathf.Abs(along) >= _minimumDistance && Mathf.Abs(across) <= _allowedVariance
					&& (_swipesToDetect & direction) != 0 && gestureRecognizedEvent != null)
				{
					gestureRecognizedEvent(this);
				}
			}
		}
	}
}
