/*
 * Transition that builds a tween fading a CanvasGroup's alpha to the configured value over the
 * base class's time.
 */
using System;
using UnityEngine;

namespace elbeRo.UI.UGUI.Transitions
{
	[AddComponentMenu("elbeRo/UI/UGUI/Transitions/Transition: CanvasGroup Alpha")]
	public class CanvasGroupAlphaTransition : elbeRo.UI.Transition.AbstractTransition
	{
		[SerializeField, Range(0, 1f)]
		private float alpha;
		[SerializeField]
		private CanvasGroup canvasGroup;
        
		protected override GoTween CreateTween()
		{
			var tween = new GoTween(this.CanvasGroup, this.time, this.CreateConfig());
			tween.addTweenProperty(new FloatTweenProperty("alpha", this.alpha, false));
			return tween;
		}

		private CanvasGroup CanvasGroup
		{
			get
			{
				// Falls back to a CanvasGroup on this GameObject when none was assigned or the
				// assigned one was destroyed.
				if (!this.canvasGroup)
				{
					this.canvasGroup = this.GetComponent<CanvasGroup>();
				}
				return this.canvasGroup;
			}
		}
	}
}
