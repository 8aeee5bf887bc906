using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.GoKit
{
    /// <summary>
    /// Animates between a starting and an ending sizeDelta on a RectTransform.
    /// </summary>
	[AddComponentMenu("GoKit/GoKit: Tween Size Delta")]
	public sealed class TweenSizeDelta : AbstractTransformTweenAction
	{
		[SerializeField] private bool isRelativ;
		[SerializeField] private Vector2Parameter endValue = UnityEngine.Vector2.zero;
		
		protected override GoTween CreateTween()
		{
			var tween = new GoTween( Transform, Duration, CreateTweenConfig(), null );
			
			tween.addTweenProperty( new SizeDeltaTweenProperty( endValue, isRelativ ) );
			
			return tween;
		}
	}
}
