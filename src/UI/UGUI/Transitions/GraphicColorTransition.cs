/*
 * Transition that tweens a Graphic's color either to a full target color or, in onlyAlpha mode, to
 * a new alpha only.
 */
using System;
using elbeRo.Attributes;
using UnityEngine;
using UnityEngine.UI;

namespace elbeRo.UI.UGUI.Transitions
{
	[AddComponentMenu("elbeRo/UI/UGUI/Transitions/Transition: Graphic Color")]
	public class GraphicColorTransition : elbeRo.UI.Transition.AbstractTransition
	{
		[SerializeField]
		private bool onlyAlpha;
		
		[SerializeField, HideIf("onlyAlpha", true)]
		private Color color;
		[SerializeField, HideIf("onlyAlpha", false), Range(0, 1f)]
		private float alpha;
        
		[SerializeField]
		private Graphic graphic;
        
		protected override GoTween CreateTween()
		{
			var targetColor = color;

			if (this.onlyAlpha)
			{
				// Keeps the Graphic's RGB as it is when the tween is created; e.g. current
				// (1,0,0,1) with alpha 0.5 targets (1,0,0,0.5).
				targetColor = this.Graphic.color;
				targetColor.a = this.alpha;
			}
			
			var tween = new GoTween(this.Graphic, this.time, this.CreateConfig());
			tween.addTweenProperty(new ColorTweenProperty("color", targetColor, false));
			return tween;
		}

		private Graphic Graphic
		{
			get
			{
				// Uses a Graphic on this GameObject when none is assigned.
				if (!this.graphic)
				{
					this.graphic = this.GetComponent<Graphic>();
				}
				return this.graphic;
			}
		}
	}
}
