// Part of the small working replacement for the GoKit tween plug-in: Go, which ticks the registered
// tweens from a hidden GameObject's Update, LateUpdate and FixedUpdate, each tween in its update type.
using System.Collections.Generic;
using UnityEngine;

public class Go : MonoBehaviour
{
	private static Go _instance;

	private readonly List<GoTween> _tweens = new List<GoTween>();


	private static Go instance
	{
		get
		{
			if( !_instance )
				_instance = new GameObject( "GoKit" ).AddComponent<Go>();

			return _instance;
		}
	}


	public static void addTween( GoTween tween )
	{
		if( !instance._tweens.Contains( tween ) )
			instance._tweens.Add( tween );
	}


	private void Update()
	{
		tick( GoUpdateType.Update, Time.deltaTime );
		tick( GoUpdateType.TimeScaleIndependentUpdate, Time.unscaledDeltaTime );
	}


	private void LateUpdate()
	{
		tick( GoUpdateType.LateUpdate, Time.deltaTime );
	}


	private void FixedUpdate()
	{
		tick( GoUpdateType.FixedUpdate, Time.deltaTime );
	}


	private void tick( GoUpdateType updateType, float deltaTime )
	{
		foreach( var tween in _tweens.ToArray() )
		{
			if( tween.updateType != updateType || tween.state != GoTweenState.Running )
				continue;

			tween.update( deltaTime );

			if( tween.state == GoTweenState.Complete && tween.autoRemoveOnComplete )
				_tweens.Remove( tween );
		}
	}
}
