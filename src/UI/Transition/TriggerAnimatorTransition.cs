/*
 * Animator transition that fires the configured trigger on the target Animator each time a tween
 * in or out starts.
 */
using UnityEngine;

namespace elbeRo.UI.Transition {

	[AddComponentMenu("elbeRo/UI/Transition/Transition: Animator Trigger")]
	public class TriggerAnimatorTransition : AbstractAnimatorTransition {

		#region Methods

		protected override void PerformAction () {
			Target.SetTrigger(ParameterHash);
		}
		#endregion

	}
}
