using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.GoKit
{
    /// <summary>
    /// Animates between a starting and an ending scale for a Transform. For proper operation you should use the same value for each scale property (x,y,z).
    /// </summary>
	[AddComponentMenu("GoKit/GoKit: Tween Scale")]
	public sealed class TweenScale : AbstractTransformTweenAction
	{
		[SerializeField] private bool isRelativ;
		[SerializeField] private Vector3Parameter endValue = UnityEngine.Vector3.zero;
		
		protected override GoTween CreateTween()
		{
			var tween = new GoTween( this.Transform, Duration, CreateTweenConfig(), null );
			
			tween.addTweenProperty( new ScaleTweenProperty( endValue, isRelativ ) );
			
			return tween;
		}
	}
}
