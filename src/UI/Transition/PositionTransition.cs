/*
 * Tweens the transform's position by or to the serialized vector, using the inherited relative and
 * local flags.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace elbeRo.UI.Transition {
	[AddComponentMenu("elbeRo/UI/Transition/Transition: Position")]
	public class PositionTransition : AbstractTransformTransition {

        #region Serialized Fields

        [SerializeField]
        [FormerlySerializedAsAttribute("offset")]
		private Vector3 position;

		#endregion

		#region Methods

		override protected GoTween CreateTween () {
			float duration = time;
			// When no positive time is set but a speed is, duration is distance over speed. A
			// magnitude of 10 at speed 5 gives 2 seconds. The 0.001 floor keeps a zero offset from
			// producing a zero duration.
			if(duration <= 0 && speed > 0)
				duration  = Mathf.Max(0.001f, position.magnitude / speed);
			var tween = new GoTween(this.transform, duration, CreateConfig());
			tween.addTweenProperty(new PositionTweenProperty(position, isRelativ, islocal));		

			return tween;
		}

		#endregion

	}
}
