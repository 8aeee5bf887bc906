/*
 * Builds the tween played on state entry, which moves the target toward a Vector3 end position.
 * The isRelativ and useLocalPosition flags are passed to the position tween property, and
 * duration, delay and iterations come from the base.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GoKit
{
    [AddComponentMenu("GoKit/GoKit: Tween Position")]
	public sealed class TweenPosition : AbstractTransformTweenAction
	{
		[SerializeField]
		private bool isRelativ;

		[SerializeField]
		private bool useLocalPosition;

		[SerializeField]
		private Vector3Parameter endValue = UnityEngine.Vector3.zero;
		
		
		
		
		protected override GoTween CreateTween()
		{
			var tween = new GoTween(Transform, Duration, CreateTweenConfig());
			tween.addTweenProperty(new PositionTweenProperty(endValue, isRelativ, useLocalPosition));

			return tween;
		}
	}
}
