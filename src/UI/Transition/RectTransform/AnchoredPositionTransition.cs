/*
 * Tweens the RectTransform's anchored position by or to the serialized 2D vector.
 */
using UnityEngine;

namespace elbeRo.UI.Transition.RectTransform {
	[AddComponentMenu("elbeRo/UI/Transition/Transition: Anchored Position")]
	public class AnchoredPositionTransition : AbstractRectTransformTransition {

		#region Serialized Fields
			
		[SerializeField]
		private Vector2 position;

		#endregion

		#region Methods

		override protected GoTween CreateTween () {
			float duration = time;
			// Uses the same speed fallback as the position transition. A vector of magnitude 300
			// at speed 600 gives 0.5 seconds, floored at 0.001.
			if(duration <= 0 && speed > 0)
				duration  = Mathf.Max(0.001f, position.magnitude / speed);
			var tween = new GoTween(this.transform, duration, CreateConfig());
			tween.addTweenProperty(new AnchoredPositionTweenProperty(position, this.isRelativ));

			return tween;
		}

		#endregion
	}
}
