using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GoKit
{
    /// <summary>
    /// Builds the tween played on state entry, which moves the target's minimum anchor toward a
    /// Vector2 end value. The move is relative when isRelativ is set, with duration, delay and
    /// iterations from the base.
    /// </summary>
    [AddComponentMenu("GoKit/GoKit: Tween Anchor Min")]
	public sealed class TweenAnchorMin : AbstractTransformTweenAction
	{
		[SerializeField]
		private bool isRelativ;

		[SerializeField]
		private Vector2Parameter endValue = UnityEngine.Vector2.zero;
		
		
		
		
		protected override GoTween CreateTween()
		{
			var tween = new GoTween(Transform, Duration, CreateTweenConfig());
			tween.addTweenProperty(new AnchorMinTweenProperty(endValue, isRelativ));

			return tween;
		}
	}
}
