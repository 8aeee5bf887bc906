/*
 * Declares the tweening contracts and the enums that configure them. A value type is read and
 * written through ITweenTarget<T>, anything advanced frame by frame implements ITweenable, and
 * ITweenControl builds on that with a context, time seeking and a coroutine wait. LoopType,
 * SplineType and TransformTargetType are option sets that tween settings choose from.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;


namespace Prime31.ZestKit
{
	/// <summary>
	/// None comes first, so it is the value of any LoopType field that is never assigned.
	/// </summary>
	public enum LoopType
	{
		None,
		RestartFromBeginning,
		PingPong
	}


	#region Tweening interfaces and enums

	/// <summary>
	/// Extends ITweenable, so a single controllable-tween reference can also tick, start, pause,
	/// resume and stop the tween.
	/// </summary>
	public interface ITweenControl : ITweenable
	{
		object context { get; }
		void jumpToElapsedTime( float elapsedTime );
		/// <summary>
		/// Returns an IEnumerator, so a Unity coroutine can yield on it.
		/// </summary>
		IEnumerator waitForCompletion();

		/// <summary>
		/// gets the object being tweened. If the tweened object is a UI element (Image, Text, etc) it will be transformt into
		/// a Transform so that it can be unified with standard Transform tweens.
		/// </summary>
		/// <returns>The target object.</returns>
		object getTargetObject();
	}


	/// <summary>
	/// The struct constraint limits T to value types such as float, Vector3 or Color, so
	/// getTweenedValue hands back a copy rather than a shared reference.
	/// </summary>
	public interface ITweenTarget<T> where T : struct
	{
		void setTweenedValue( T value );
		T getTweenedValue();
		object getTargetObject();
	}


	public interface ITweenable
	{
		bool tick();

		/// <summary>
		/// called when the tween is removed from the TweenManager either via recycleSelf or when all loops
		/// are finished and bringToCompletion == false. Useful if a custom object needs
		/// a callback when removed from the TweenManager.
		/// </summary>
		void recycleSelf();

		bool isRunning();
		void start();
		void pause();
		void resume();
		void stop( bool bringToCompletion = false );
	}

	#endregion


	public enum SplineType
	{
		/// <summary>
		/// A single node list that is interpreted as a joined line segments. If loopType is complete (or PingPong) the first
		/// node will be used as the final node to close the loop.
		/// </summary>
		StraightLine,

		/// <summary>
		/// Quadratic Bézier curves that require node groupings of 3-nodes. To join curves together the last node
		/// of a curve and the next curve's first node must be the same. This works nicely with straight lines as the
		/// join node can simply be put in the node list twice. Can be used with Cubic Béziers as well to form a
		/// quadratic-cubic chain that are automatically mirrored so there are no hard corners.
		/// </summary>
		QuadraticBezier,

		/// <summary>
		/// Cubic Bézier curves that must have structured node lists of modulus 3. What does that mean? If you index a value and orient the rest around it you will see:
		///  0 = endpoint of curve1, start of curve2
		/// -1 = first curve's first control handle
		/// +1 = second curve's second control handle.
		/// </summary>
		CubicBezier,

		/// <summary>
		/// A nice spline that uses an array of 4-nodes to interpolate along a continuous line. The first and last nodes are for shaping and are not on the line
		/// itself.
		/// </summary>
		CatmullRom,

		Bezier
	}


	/// <summary>
	/// Position and EulerAngles act in world space, while the Local members act relative to the
	/// parent transform, as in Unity's Transform.
	/// </summary>
	public enum TransformTargetType
	{
		/// <summary>
		/// Tweens the transform's position.
		/// </summary>
		Position,

		/// <summary>
		/// Tweens the transform's localPosition.
		/// </summary>
		LocalPosition,

		/// <summary>
		/// Tweens the transform's localScale.
		/// </summary>
		LocalScale,

		/// <summary>
		/// Tweens the transform's rotation using Euler angles.
		/// </summary>
		EulerAngles,

		/// <summary>
		/// Tweens the transform's localRotation using Euler angles.
		/// </summary>
		LocalEulerAngles
	}
}
