// Part of the TouchKit replacement: a tap is one finger that comes up within the longest duration (seconds) of going
// down, never having moved farther than the largest movement (pixels) from where it went down.
using System;
using UnityEngine;

public class TKTapRecognizer : TKAbstractGestureRecognizer
{
	public event Action<TKTapRecognizer> gestureRecognizedEvent;

	private float _maxDurationForTapConsideration;
	private float _maxDeltaMovementForTapConsideration;
	private int _fingerId;
	private Vector2 _startPoint;
	private float _startTime;

	public TKTapRecognizer(float maxDurationForTapConsideration, float maxDeltaMovementForTapConsideration)
	{
		_maxDurationForTapConsideration = maxDurationForTapConsideration;
		_maxDeltaMovementForTapConsideration = maxDeltaMovementForTapConsideration;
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
				_startTime = Time.time;
			}
			else if (state != TKGestureRecognizerState.Possible && touch.fingerId == _fingerId)
			{
				if (Vector2.Distance(touch.position, _startPoint) > _maxDeltaMovementForTapConsideration)
				{
					state = TKGestureRecognizerState.FailedOrEnded;
				}
				if (!isDown(touch))
				{
					bool tapped = state == TKGestureRecognizerState.Began && touch.phase == TouchPhase.Ended && Time.time - _startTime <= _maxDurationForTapConsideration;
					state = TKGestureRecognizerState.Possible;
					if (tapped && gestureRecognizedEvent != null)
					{
						gestureRecognizedEvent(this);
					}
				}
			}
		}
	}
}
