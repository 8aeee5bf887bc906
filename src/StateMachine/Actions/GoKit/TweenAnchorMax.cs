using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GoKit
{
    /// <summary>
    /// Builds the tween played on state entry, which moves the target's maximum anchor toward a
    /// Vector2 end value. It is relative when isRelativ is set, with duration, delay and
    /// iterations from the base.
    /// </summary>
    [AddComponentMenu("GoKit/GoKit: Tween Anchor Max")]
	public sealed class TweenAnchorMax : AbstractTransformTweenAction
	{
		[SerializeField]
		private bool isRelativ;

		[SerializeField]
		private Vector2Parameter endValue = UnityEngine.Vector2.zero;
		
		
		
		
		protected override GoTween CreateTween()
		{
			var tween = new GoTween(Transform, Duration, CreateTweenConfig());
			tween.addTweenProperty(new AnchorMaxTweenProperty(endValue, isRelativ));

			return tween;
		}
	}
}
