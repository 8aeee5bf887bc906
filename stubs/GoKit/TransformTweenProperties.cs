// Part of the small working replacement for the GoKit tween plug-in: the tween properties of a
// Transform (position, rotation, scale, shake) and of a RectTransform (anchors, anchored position,
// pivot, size delta, offsets).
using UnityEngine;

public class PositionTweenProperty : Vector3TweenProperty
{
	public PositionTweenProperty( Vector3 endValue, bool isRelative, bool useLocalPosition ) : base( useLocalPosition ? "localPosition" : "position", endValue, isRelative )
	{ }
}


/// <summary>
/// Moves the euler angles (world or local) component by component.
/// </summary>
public class RotationTweenProperty : Vector3TweenProperty
{
	public RotationTweenProperty( Vector3 endValue, bool isRelative, bool useLocalRotation ) : base( useLocalRotation ? "localEulerAngles" : "eulerAngles", endValue, isRelative )
	{ }
}


public class RotationQuaternionTweenProperty : QuaternionTweenProperty
{
	public RotationQuaternionTweenProperty( Quaternion endValue, bool isRelative, bool useLocalRotation ) : base( useLocalRotation ? "localRotation" : "rotation", endValue, isRelative )
	{ }
}


public class ScaleTweenProperty : Vector3TweenProperty
{
	public ScaleTweenProperty( Vector3 endValue, bool isRelative ) : base( "localScale", endValue, isRelative )
	{ }
}


public class AnchorMinTweenProperty : Vector2TweenProperty
{
	public AnchorMinTweenProperty( Vector2 endValue, bool isRelative ) : base( "anchorMin", endValue, isRelative )
	{ }
}


public class AnchorMaxTweenProperty : Vector2TweenProperty
{
	public AnchorMaxTweenProperty( Vector2 endValue, bool isRelative ) : base( "anchorMax", endValue, isRelative )
	{ }
}


public class AnchoredPositionTweenProperty : Vector2TweenProperty
{
	public AnchoredPositionTweenProperty( Vector2 endValue, bool isRelative ) : base( "anchoredPosition", endValue, isRelative )
	{ }
}


public class AnchoredPosition3DTweenProperty : Vector3TweenProperty
{
	public AnchoredPosition3DTweenProperty( Vector3 endValue, bool isRelative ) : base( "anchoredPosition3D", endValue, isRelative )
	{ }
}


public class PivotTweenProperty : Vector2TweenProperty
{
	public PivotTweenProperty( Vector2 endValue, bool isRelative ) : base( "pivot", endValue, isRelative )
	{ }
}


public class SizeDeltaTweenProperty : Vector2TweenProperty
{
	public SizeDeltaTweenProperty( Vector2 endValue, bool isRelative ) : base( "sizeDelta", endValue, isRelative )
	{ }
}


public class OffsetTweenProperty : Vector2TweenProperty
{
	public OffsetTweenProperty( Vector2 endValue, bool isRelative, bool useMax ) : base( useMax ? "offsetMax" : "offsetMin", endValue, isRelative )
	{ }
}


/// <summary>
/// Every frameMod-th frame, moves the chosen parts of the Transform (position, scale, euler angles)
/// off their start by a random amount within shakeMagnitude, which falls off to nothing at the
/// end, where the Transform is back at its start.
/// </summary>
public class ShakeTweenProperty : AbstractTweenProperty
{
	private readonly Vector3 _shakeMagnitude;
	private readonly GoShakeType _shakeType;
	private readonly int _frameMod;
	private readonly bool _useLocalProperties;
	private Vector3 _startPosition;
	private Vector3 _startScale;
	private Vector3 _startEulers;
	private int _frameCount;


	public ShakeTweenProperty( Vector3 shakeMagnitude, GoShakeType shakeType, int frameMod, bool useLocalProperties ) : base( false )
	{
		_shakeMagnitude = shakeMagnitude;
		_shakeType = shakeType;
		_frameMod = frameMod;
		_useLocalProperties = useLocalProperties;
	}


	private Transform transform
	{
		get { return (Transform)_ownerTween.target; }
	}


	public override void prepareForUse()
	{
		_startPosition = _useLocalProperties ? transform.localPosition : transform.position;
		_startScale = transform.localScale;
		_startEulers = _useLocalProperties ? transform.localEulerAngles : transform.eulerAngles;
	}


	internal override void tick( float easedTime )
	{
		if( ++_frameCount % _frameMod != 0 && easedTime < 1f )
			return;

		float strength = 1f - easedTime;

		if( ( _shakeType & GoShakeType.Position ) != 0 )
		{
			var position = _startPosition + shake( strength );
			if( _useLocalProperties )
				transform.localPosition = position;
			else
				transform.position = position;
		}

		if( ( _shakeType & GoShakeType.Scale ) != 0 )
			transform.localScale = _startScale + shake( strength );

		if( ( _shakeType & GoShakeType.Eulers ) != 0 )
		{
			var eulers = _startEulers + shake( strength );
			if( _useLocalProperties )
				transform.localEulerAngles = eulers;
			else
				transform.eulerAngles = eulers;
		}
	}


	private Vector3 shake( float strength )
	{
		return Vector3.Scale( Random.insideUnitSphere, _shakeMagnitude ) * strength;
	}
}
