// Part of the small working replacement for the GoKit tween plug-in: the base of the tween properties,
// and the base of those that move a property of the target found by name.
using System.Reflection;

public abstract class AbstractTweenProperty
{
	protected GoTween _ownerTween;
	protected bool _isRelative;


	protected AbstractTweenProperty( bool isRelative )
	{
		_isRelative = isRelative;
	}


	internal void init( GoTween owner )
	{
		_ownerTween = owner;
	}


	/// <summary>
	/// Takes the target's present values as the start (the end, for a from tween). The tween calls
	/// it once before it first moves the target.
	/// </summary>
	public abstract void prepareForUse();


	/// <summary>
	/// Sets the target to the eased time: 0 is the start value, 1 the end value.
	/// </summary>
	internal abstract void tick( float easedTime );
}


/// <summary>
/// Moves the target's property of the given name from its present value to the given one, or by
/// the given one when relative.
/// </summary>
public abstract class AbstractGenericTweenProperty<T> : AbstractTweenProperty, IGenericProperty
{
	private readonly T _value;
	private PropertyInfo _property;
	private T _startValue;
	private T _endValue;

	public string propertyName { get; private set; }


	protected AbstractGenericTweenProperty( string propertyName, T value, bool isRelative ) : base( isRelative )
	{
		this.propertyName = propertyName;
		_value = value;
	}


	public override void prepareForUse()
	{
		_property = _ownerTween.target.GetType().GetProperty( propertyName );
		var current = (T)_property.GetValue( _ownerTween.target, null );
		var other = _isRelative ? add( current, _value ) : _value;

		_startValue = _ownerTween.isFrom ? other : current;
		_endValue = _ownerTween.isFrom ? current : other;
	}


	internal override void tick( float easedTime )
	{
		_property.SetValue( _ownerTween.target, lerp( _startValue, _endValue, easedTime ), null );
	}


	protected abstract T add( T a, T b );

	protected abstract T lerp( T a, T b, float t );
}
