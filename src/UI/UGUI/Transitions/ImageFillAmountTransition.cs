/*
 * Transition whose tween moves an Image's fillAmount to a value in 0..1, which only shows for
 * Images set to a filled type.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace elbeRo.UI.UGUI.Transitions
{
	[AddComponentMenu("elbeRo/UI/UGUI/Transitions/Transition: Image Fill Amount")]
	public class ImageFillAmountTransition : elbeRo.UI.Transition.AbstractTransition
	{
		[SerializeField, Range(0, 1f)]
		private float fillAmount;
        
		[SerializeField]
		private Image image;
        
		protected override GoTween CreateTween()
		{
			var tween = new GoTween(this.Image, this.time, this.CreateConfig());
			tween.addTweenProperty(new FloatTweenProperty("fillAmount", this.fillAmount, false));
			return tween;
		}

		private Image Image
		{
			get
			{
				// Looks up an Image on this GameObject if none was assigned.
				if (!this.image)
				{
					this.image = this.GetComponent<Image>();
				}
				return this.image;
			}
		}
	}
}
