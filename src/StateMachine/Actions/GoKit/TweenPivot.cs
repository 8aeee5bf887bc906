/*
 * Builds the tween played on state entry, which moves the target's pivot toward a Vector2 end
 * value. The move is relative when isRelativ is set, and timing comes from the base configuration
 * and Duration.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GoKit
{
    [AddComponentMenu("GoKit/GoKit: Tween Pivot")]
	public sealed class TweenPivot : AbstractTransformTweenAction
	{
		[SerializeField]
		private bool isRelativ;

		[SerializeField]
		private Vector2Parameter endValue = UnityEngine.Vector2.zero;
		
		
		
		
		protected override GoTween CreateTween()
		{
			var tween = new GoTween(Transform, Duration, CreateTweenConfig());
			tween.addTweenProperty(new PivotTweenProperty(endValue, isRelativ));

			return tween;
		}
	}
}
