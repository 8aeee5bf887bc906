// Part of the small working replacement for the GoKit tween plug-in: GoTween, which moves its tween
// properties on its target over duration seconds, after a delay, for a number of iterations.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoTween
{
	private readonly List<AbstractTweenProperty> _tweenProperties = new List<AbstractTweenProperty>();
	private Action<GoTween> _onComplete;
	private Action<GoTween> _onBegin;
	private float _elapsedDelay;
	private bool _didInit;
	private bool _didBegin;

	private readonly int _iterations;
	private readonly GoLoopType _loopType;
	private bool _isReversed;

	internal readonly GoUpdateType updateType;
	internal readonly bool isFrom;
	internal GoTweenState state;

	public object target { get; private set; }
	public float duration { get; private set; }
	public float delay { get; private set; }
	public GoEaseType easeType { get; set; }
	public bool autoRemoveOnComplete { get; set; }

	/// <summary>
	/// The time played, over all iterations and without the delay.
	/// </summary>
	public float totalElapsedTime { get; private set; }

	private float totalDuration
	{
		get { return _iterations < 0 ? float.PositiveInfinity : duration * _iterations; }
	}


	public GoTween( object target, float duration, GoTweenConfig config, Action<GoTween> onComplete = null )
	{
		this.target = target;
		this.duration = duration;
		delay = config.delay;
		_iterations = config.iterations;
		_loopType = config.loopType;
		updateType = config.updateType;
		easeType = config.easeType;
		isFrom = config.isFrom;
		autoRemoveOnComplete = true;
		_onComplete = onComplete;
	}


	public void addTweenProperty( AbstractTweenProperty tweenProp )
	{
		tweenProp.init( this );
		_tweenProperties.Add( tweenProp );
	}


	public void setOnCompleteHandler( Action<GoTween> onComplete )
	{
		_onComplete = onComplete;
	}


	/// <summary>
	/// Called each time playing begins after the delay.
	/// </summary>
	public void setOnBeginHandler( Action<GoTween> onBegin )
	{
		_onBegin = onBegin;
	}


	public void pause()
	{
		state = GoTweenState.Paused;
	}


	public void playForward()
	{
		_isReversed = false;
		state = GoTweenState.Running;
	}


	public void playBackwards()
	{
		_isReversed = true;
		state = GoTweenState.Running;
	}


	public void restart( bool skipDelay )
	{
		goTo( 0f, skipDelay );
		playForward();
	}


	public void goToAndPlay( float time )
	{
		goTo( time );
		state = GoTweenState.Running;
	}


	/// <summary>
	/// Sets the target to the given time without changing the state. Unless skipDelay is set, the
	/// delay is waited again before the tween moves on.
	/// </summary>
	public void goTo( float time, bool skipDelay = false )
	{
		_elapsedDelay = skipDelay ? delay : 0f;
		_didBegin = false;
		setTime( time );
	}


	/// <summary>
	/// Moves the tween on by deltaTime (backwards when reversed), first using up what is left of the delay.
	/// </summary>
	internal void update( float deltaTime )
	{
		if( _elapsedDelay < delay )
		{
			_elapsedDelay += deltaTime;
			if( _elapsedDelay < delay )
				return;

			deltaTime = _elapsedDelay - delay;
		}

		if( !_didBegin )
		{
			_didBegin = true;
			if( _onBegin != null )
				_onBegin( this );
		}

		setTime( totalElapsedTime + ( _isReversed ? -deltaTime : deltaTime ) );

		if( _isReversed ? totalElapsedTime <= 0f : totalElapsedTime >= totalDuration )
		{
			state = GoTweenState.Complete;
			if( _onComplete != null )
				_onComplete( this );
		}
	}


	// sets every property to the eased position in the current iteration; odd iterations of a ping-pong run backwards.
	// The properties take their start values the first time.
	private void setTime( float time )
	{
		if( !_didInit )
		{
			_didInit = true;
			foreach( var tweenProp in _tweenProperties )
				tweenProp.prepareForUse();
		}

		totalElapsedTime = Mathf.Clamp( time, 0f, totalDuration );
		int iteration = Mathf.Min( (int)( totalElapsedTime / duration ), _iterations < 0 ? int.MaxValue : _iterations - 1 );
		float t = ( totalElapsedTime - iteration * duration ) / duration;
		if( _loopType == GoLoopType.PingPong && iteration % 2 == 1 )
			t = 1f - t;

		float easedTime = GoEase.evaluate( easeType, t );
		foreach( var tweenProp in _tweenProperties )
			tweenProp.tick( easedTime );
	}
}
