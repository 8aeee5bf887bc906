using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GoKit
{
    /// <summary>
    /// Builds the tween played on state entry, which moves the target's anchored position toward a
    /// Vector2 end value. The move is relative when isRelativ is set, and duration, delay and
    /// iterations come from the base.
    /// </summary>
    [AddComponentMenu("GoKit/GoKit: Tween Anchored Position")]
	public sealed class TweenAnchoredPosition : AbstractTransformTweenAction
	{
		[SerializeField]
		private bool isRelativ;

		[SerializeField]
		private Vector2Parameter endValue = UnityEngine.Vector2.zero;
		
		
		
		
		protected override GoTween CreateTween()
		{
			var tween = new GoTween(Transform, Duration, CreateTweenConfig());
			tween.addTweenProperty(new AnchoredPositionTweenProperty(endValue, isRelativ));

			return tween;
		}
	}
}
