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
			var tcolor = color;

			if (this.onlyAlpha)
			{
				tcolor = this.Graphic.color;
				tcolor.a = this.alpha;
			}
			
			var tween = new GoTween(this.Graphic, this.time, this.CreateConfig());
			tween.addTweenProperty(new ColorTweenProperty("color", tcolor, false));
			return tween;
		}

		private Graphic Graphic
		{
			get
			{
				if (!this.graphic)
				{
					this.graphic = this.GetComponent<Graphic>();
				}
				return this.graphic;
			}
		}
	}
}
