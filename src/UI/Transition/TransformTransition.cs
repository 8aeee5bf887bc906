/*
 * Tweens position, rotation and scale on a single tween, so all three share one duration and
 * config.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace elbeRo.UI.Transition {
	[AddComponentMenu("elbeRo/UI/Transition/Transition: Transform")]
	public class TransformTransition : AbstractTransformTransition {

		#region Serialized Fields

		[SerializeField]
        [FormerlySerializedAsAttribute("offset")]
        private Vector3 position;

		[SerializeField]
		private Quaternion rotation;

		[SerializeField]
		private Vector3 scale;

		#endregion

		#region Methods

		/// <summary>
		/// Speed is ignored, and the duration comes only from time.
		/// </summary>
		override protected GoTween CreateTween () {
			var tween = new GoTween(this.transform, time, CreateConfig());
			
			tween.addTweenProperty(new PositionTweenProperty(position, isRelativ, islocal));		
			tween.addTweenProperty(new RotationQuaternionTweenProperty(rotation, isRelativ, islocal));			
			// Scale takes only the relative flag. The local flag applies to position and rotation
			// only.
			tween.addTweenProperty(new ScaleTweenProperty(scale, isRelativ));
			return tween;
		}

		#endregion
		
	}
}
