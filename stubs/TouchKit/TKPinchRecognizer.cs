// Part of the TouchKit replacement: a pinch is two fingers moving apart or together. Once their distance has changed
// it reports each frame the change of the distance since the last frame as a share of that distance (0.1 when they
// are 10 % farther apart), and completes when one of them comes up.
using System;
using UnityEngine;

public class TKPinchRecognizer : TKAbstractGestureRecognizer
{
	public event Action<TKPinchRecognizer> gestureRecognizedEvent;
	public event Action<TKPinchRecognizer> gestureCompleteEvent;

	public float deltaScale;

	private float _previousDistance;

	internal override void recognizeTouches(Touch[] touches)
	{
		Vector2[] points = new Vector2[2];
		int count = 0;
		foreach (Touch touch in touches)
		{
			if (isDown(touch) && count < 2)
			{
				points[count++] = touch.position;
			}
		}

		if (count < 2)
		{
			if (state == TKGestureRecognizerState.RecognizedAndStillRecognizing && gestureCompleteEvent != null)
			{
				gestureCompleteEvent(this);
			}
			state = TKGestureRecognizerState.Possible;
			return;
		}

		float distance = Vector2.Distance(points[0], points[1]);
		deltaScale = state != TKGestureRecognizerState.Possible && _previousDistance > 0f ? (distance - _previousDistance) / _previousDistance : 0f;
		if (state == TKGestureRecognizerState.Possible)
		{
			state = TKGestureRecognizerState.Began;
		}
		if (deltaScale != 0f)
		{
			state = TKGestureRecognizerState.RecognizedAndStillRecognizing;
		}
		_previousDistance = distance;

		if (state == TKGestureRecognizerState.RecognizedAndStillRecognizing && gestureRecognizedEvent != null)
		{
			gestureRecognizedEvent(this);
		}
	}
}
