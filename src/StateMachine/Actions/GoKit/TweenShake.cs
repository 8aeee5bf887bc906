/*
 * Builds a GoKit tween that shakes the action's Transform. CreateTween creates a GoTween from
 * Duration and the base class's tween config, then attaches one ShakeTweenProperty built from the
 * serialized magnitude, shake type, frame modulus and local-space flag. The tween only carries the
 * shake; this class holds no running state of its own.
 */
using UnityEngine;
using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.GoKit
{
    /// <summary>
    /// Shakes a Transform randomly over time
    /// </summary>
	[AddComponentMenu("GoKit/GoKit: Tween Shake")]
	public sealed class TweenShake : AbstractTransformTweenAction
	{
		[SerializeField] private bool isRelativ;
		[SerializeField] private bool useLocalProperties;
		[SerializeField] private Vector3Parameter shakeMagnitude = UnityEngine.Vector3.zero;
		[SerializeField, EnumFlagMask] private GoShakeType shakeType = GoShakeType.Position;
		[SerializeField] private int frameMod = 1;
		
		protected override GoTween CreateTween()
		{
			var tween = new GoTween( this.Transform, Duration, CreateTweenConfig(), null );
			
			tween.addTweenProperty( new ShakeTweenProperty( shakeMagnitude, shakeType, frameMod, useLocalProperties ) );
			
			return tween;
		}
	}
}
