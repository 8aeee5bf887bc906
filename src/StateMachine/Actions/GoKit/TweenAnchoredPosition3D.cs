using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GoKit
{
    /// <summary>
    /// Builds the tween played on state entry, which moves the target's 3D anchored position toward
    /// a Vector3 end value. The move is relative when isRelativ is set, and duration, delay and
    /// iterations come from the base configuration.
    /// </summary>
    [AddComponentMenu("GoKit/GoKit: Tween Anchored Position 3D")]
	public sealed class TweenAnchoredPosition3D : AbstractTransformTweenAction
	{
		[SerializeField]
		private bool isRelativ;

		[SerializeField]
		private Vector3Parameter endValue = UnityEngine.Vector3.zero;
		
		
		
		
		protected override GoTween CreateTween()
		{
			var tween = new GoTween(Transform, Duration, CreateTweenConfig());
			tween.addTweenProperty(new AnchoredPosition3DTweenProperty(endValue, isRelativ));

			return tween;
		}
	}
}
