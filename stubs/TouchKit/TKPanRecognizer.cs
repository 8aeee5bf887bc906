// Part of the TouchKit replacement: a pan is one or more fingers moving together. Once their centre has moved it
// reports each frame how far the centre moved since the last frame (zero in a frame when a finger joins or leaves),
// and completes when the last finger comes up.
using System;
using UnityEngine;

public class TKPanRecognizer : TKAbstractGestureRecognizer
{
	public event Action<TKPanRecognizer> gestureRecognizedEvent;
	public event Action<TKPanRecognizer> gestureCompleteEvent;

	public Vector2 deltaTranslation;

	private Vector2 _previousLocation;
	private int _previousCount;

	internal override void recognizeTouches(Touch[] touches)
	{
		Vector2 location = Vector2.zero;
		int count = 0;
		foreach (Touch touch in touches)
		{
			if (isDown(touch))
			{
				location += touch.position;
				count++;
			}
		}

		if (count == 0)
		{
			if (state == TKGestureRecognizerState.RecognizedAndStillRecognizing && gestureCompleteEvent != null)
			{
				gestureCompleteEvent(this);
			}
			state = TKGestureRecognizerState.Possible;
			return;
		}

		location /= count;
		deltaTranslation = state != TKGestureRecognizerState.Possible && count == _previousCount ? location - _previousLocation : Vector2.zero;
		if (state == TKGestureRecognizerState.Possible)
		{
			state = TKGestureRecognizerState.Began;
		}
		if (deltaTranslation != Vector2.zero)
		{
			state = TKGestureRecognizerState.RecognizedAndStillRecognizing;
		}
		_previousLocation = location;
		_previousCount = count;

		if (state == TKGestureRecognizerState.RecognizedAndStillRecognizing && gestureRecognizedEvent != null)
		{
			gestureRecognizedEvent(this);
		}
	}
}
