/*
 * Option sets for GoKit tweens: easing, logging, look-at mode, looping, shake targets, smoothing,
 * spline kind, tween state and update loop.
 */
using System;

/// <summary>
/// Linear, then each curve family eased in, out and in-out.
/// </summary>
public enum GoEaseType
{
	Linear,
	SineIn,
	SineOut,
	SineInOut,
	QuadIn,
	QuadOut,
	QuadInOut,
	CubicIn,
	CubicOut,
	CubicInOut,
	QuartIn,
	QuartOut,
	QuartInOut,
	QuintIn,
	QuintOut,
	QuintInOut,
	ExpoIn,
	ExpoOut,
	ExpoInOut,
	CircIn,
	CircOut,
	CircInOut,
	BackIn,
	BackOut,
	BackInOut,
	ElasticIn,
	ElasticOut,
	ElasticInOut,
	BounceIn,
	BounceOut,
	BounceInOut
}

public enum GoLogLevel
{
	None,
	Info,
	Warn,
	Error
}

public enum GoLookAtType
{
	None,
	NextPathNode,
	TargetTransform
}

public enum GoLoopType
{
	RestartFromBeginning,
	PingPong
}

/// <summary>
/// The values are distinct bits, so they combine; for example Position | Eulers gives 5.
/// </summary>
[Flags]
public enum GoShakeType
{
	Position = 1,
	Scale = 2,
	Eulers = 4
}

public enum GoSmoothingType
{
	Lerp,
	Slerp
}

public enum GoSplineType
{
	StraightLine,
	QuadraticBezier,
	CubicBezier,
	CatmullRom
}

public enum GoTweenState
{
	Running,
	Paused,
	Complete,
	Destroyed
}

public enum GoUpdateType
{
	Update,
	LateUpdate,
	FixedUpdate,
	TimeScaleIndependentUpdate
}
