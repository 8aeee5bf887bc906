/*
 * Touch gesture states and swipe directions as bit flags; All is 1|2|4|16 = 23.
 */
using System;

public enum TKGestureRecognizerState
{
	Possible,
	Began,
	FailedOrEnded,
	RecognizedAndStillRecognizing,
	Recognized
}

[Flags]
public enum TKSwipeDirection
{
	Left = 1,
	Right = 2,
	Up = 4,
	Down = 16,

	Horizontal = Left | Right,
	Vertical = Up | Down,
	All = Horizontal | Vertical
}
