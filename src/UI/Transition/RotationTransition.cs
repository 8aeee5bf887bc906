/*
 * Tweens the transform's rotation by or to the serialized quaternion.
 */
using UnityEngine;

namespace elbeRo.UI.Transition {
	[AddComponentMenu("elbeRo/UI/Transition/Transition: Rotation")]
	public class RotationTransition : AbstractTransformTransition {

		#region Serialized Fields

		[SerializeField]
		private Quaternion rotation;

		#endregion

		#region Methods

		/// <summary>
		/// The inherited speed is not consulted here, so only the time field sets the duration.
		/// </summary>
		override protected GoTween CreateTween () {
			var tween = new GoTween(this.transform, time, CreateConfig());
			tween.addTweenProperty(new RotationQuaternionTweenProperty(rotation, isRelativ, islocal));
			
			return tween;
		}

		#endregion

	}
}
