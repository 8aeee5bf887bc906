// Part of the small working replacement for the GoKit tween plug-in: the tween properties that move a
// float, int, Color, Vector2, Vector3 or Quaternion property of the target given by name.
using UnityEngine;

public class FloatTweenProperty : AbstractGenericTweenProperty<float>
{
	public FloatTweenProperty( string propertyName, float endValue, bool isRelative = false ) : base( propertyName, endValue, isRelative )
	{ }

	protected override float add( float a, float b ) { return a + b; }

	protected override float lerp( float a, float b, float t ) { return Mathf.LerpUnclamped( a, b, t ); }
}


public class IntTweenProperty : AbstractGenericTweenProperty<int>
{
	public IntTweenProperty( string propertyName, int endValue, bool isRelative = false ) : base( propertyName, endValue, isRelative )
	{ }

	protected override int add( int a, int b ) { return a + b; }

	protected override int lerp( int a, int b, float t ) { return Mathf.RoundToInt( Mathf.LerpUnclamped( a, b, t ) ); }
}


public class ColorTweenProperty : AbstractGenericTweenProperty<Color>
{
	public ColorTweenProperty( string propertyName, Color endValue, bool isRelative = false ) : base( propertyName, endValue, isRelative )
	{ }

	protected override Color add( Color a, Color b ) { return a + b; }

	protected override Color lerp( Color a, Color b, float t ) { return Color.LerpUnclamped( a, b, t ); }
}


public class Vector2TweenProperty : AbstractGenericTweenProperty<Vector2>
{
	public Vector2TweenProperty( string propertyName, Vector2 endValue, bool isRelative = false ) : base( propertyName, endValue, isRelative )
	{ }

	protected override Vector2 add( Vector2 a, Vector2 b ) { return a + b; }

	protected override Vector2 lerp( Vector2 a, Vector2 b, float t ) { return Vector2.LerpUnclamped( a, b, t ); }
}


public class Vector3TweenProperty : AbstractGenericTweenProperty<Vector3>
{
	public Vector3TweenProperty( string propertyName, Vector3 endValue, bool isRelative = false ) : base( propertyName, endValue, isRelative )
	{ }

	protected override Vector3 add( Vector3 a, Vector3 b ) { return a + b; }

	protected override Vector3 lerp( Vector3 a, Vector3 b, float t ) { return Vector3.LerpUnclamped( a, b, t ); }
}


/// <summary>
/// Relative: the end is the present rotation turned further by the given one.
/// </summary>
public class QuaternionTweenProperty : AbstractGenericTweenProperty<Quaternion>
{
	public QuaternionTweenProperty( string propertyName, Quaternion endValue, bool isRelative = false ) : base( propertyName, endValue, isRelative )
	{ }

	protected override Quaternion add( Quaternion a, Quaternion b ) { return a * b; }

	protected override Quaternion lerp( Quaternion a, Quaternion b, float t ) { return Quaternion.SlerpUnclamped( a, b, t ); }
}
