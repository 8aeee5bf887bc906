/*
 * Builds the tween played on state entry, which moves the target's offset toward a Vector2 end
 * value. The isRelativ and useMax flags are handed unchanged to the offset tween property, and
 * duration, delay and iterations come from the base.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GoKit
{
    [AddComponentMenu("GoKit/GoKit: Tween Offset")]
	public sealed class TweenOffset : AbstractTransformTweenAction
	{
		[SerializeField]
		private bool isRelativ;

		[SerializeField]
		private bool useMax;

		[SerializeField]
		private Vector2Parameter endValue = UnityEngine.Vector2.zero;
		
		
		
		
		protected override GoTween CreateTween()
		{
			var tween = new GoTween(Transform, Duration, CreateTweenConfig());
			tween.addTweenProperty(new OffsetTweenProperty(endValue, isRelativ, useMax));

			return tween;
		}
	}
}
