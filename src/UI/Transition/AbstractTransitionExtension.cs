/*
 * Extension methods that drive a list of transitions as one group. TweenIn and TweenOut start each
 * enabled transition that wants to run and fire one completion callback when the started tweens
 * have finished. GoTo and SetDelay forward to every item.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace elbeRo.UI.Transition {

	public static class AbstractTransitionExtension {

		public static void TweenIn (this IList<AbstractTransition> transitons, float delay = -1.0f, Action onComplete = null) {
			// Counts started tweens. Each completion decrements it, and the group callback fires
			// when it reaches zero.
			int numPendingTweens = 0;
			int length = transitons.Count;

			for (int i = 0; i < length; i++) {
				AbstractTransition item = transitons[i];
				// Items that are disabled or report ShouldTweenIn as false are skipped and not
				// counted.
				if(item.enabled && item.ShouldTweenIn){
					numPendingTweens++;
					item.TweenIn(delay, null, delegate(AbstractTransition t){
						if ((--numPendingTweens) == 0 && onComplete != null)
							onComplete();
					});
				}
			}

			// If no tween was started, for example with an empty list, the callback is invoked
			// here instead.
			if (numPendingTweens == 0 && onComplete != null)
				onComplete();
		}

		public static void TweenOut (this IList<AbstractTransition> transitons, float delay = -1.0f, Action onComplete = null) {
			int numPendingTweens = 0;
			int length = transitons.Count;

			for (int i = 0; i < length; i++) {
				AbstractTransition item = transitons[i];
				if(item.enabled && item.ShouldTweenOut){
					numPendingTweens++;
					item.TweenOut(delay, null, delegate(AbstractTransition t){
						if ((--numPendingTweens) == 0 && onComplete != null)
							onComplete();
					});
				}
			}

			if (numPendingTweens == 0 && onComplete != null)
				onComplete();
		}

		/// <summary>
		/// Applies the same normalized time to every item, whether or not it is enabled.
		/// </summary>
		public static void GoTo (this IList<AbstractTransition> transitons, float normalizedTime) {
			int length = transitons.Count;

			for (int i = 0; i < length; i++) {
				AbstractTransition item = transitons[i];
				item.GoTo(normalizedTime);
			}
		}		
		
		public static void SetDelay (this IList<AbstractTransition> transitons, float delay) {
			int length = transitons.Count;

			for (int i = 0; i < length; i++) {
				AbstractTransition item = transitons[i];
				item.SetDelay(delay);
			}
		}

	}
}
