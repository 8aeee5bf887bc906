// Part of the TouchKit replacement: the base of the gesture recognizers, which TouchKit hands each frame's touches.
using UnityEngine;

public abstract class TKAbstractGestureRecognizer
{
	internal TKGestureRecognizerState state = TKGestureRecognizerState.Possible;

	internal abstract void recognizeTouches(Touch[] touches);

	protected static bool isDown(Touch touch)
	{
		return touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled;
	}
}
