/*
 * Content size fitter that adds padding to the fitted size. For each axis it takes the layout
 * system's min or preferred size, adds that axis's padding sum and applies the result with the
 * current anchors. Unconstrained axes fall through to the base fitter.
 */
using UnityEngine;
using UnityEngine.UI;

namespace elbeRo.UI.UGUI {

	[AddComponentMenu("elbeRo/UI/UGUI/UGUI: Advanced Content Size Fitter")]
	public class AdvancedContentSizeFitter : ContentSizeFitter {

		private RectTransform cachedRectTransform;
		[SerializeField]
		private RectOffset padding = new RectOffset();

		private RectTransform rectTransform
		{
			get
			{
				if (cachedRectTransform == null)
				{
					cachedRectTransform = GetComponent<RectTransform>();
				}
				return cachedRectTransform;
			}
		}

		private void HandleSelfFittingAlongAxis(int axis)
		{
			FitMode fitting = (axis == 0 ? horizontalFit : verticalFit);
			// On axis 0 (horizontal), a left of 10 and a right of 5 add 15 to the width. Axis 1
			// uses top plus bottom.
			int padAmount = (axis == 0 ? (padding.left + padding.right) : (padding.top + padding.bottom));

			if (fitting == FitMode.MinSize)
				rectTransform.SetSizeWithCurrentAnchors((RectTransform.Axis)axis, LayoutUtility.GetMinSize(rectTransform, axis) + padAmount);
			else if (fitting == FitMode.PreferredSize)
				rectTransform.SetSizeWithCurrentAnchors((RectTransform.Axis)axis, LayoutUtility.GetPreferredSize(rectTransform, axis) + padAmount);
			else if (fitting == FitMode.Unconstrained)
			{
				// Defers to ContentSizeFitter's own handling, which knows nothing of the padding.
				if (axis != 0)
					base.SetLayoutVertical();
				else
					base.SetLayoutHorizontal();
			}
		}

		/// <summary>
		/// The layout system calls this for the horizontal pass and SetLayoutVertical for the
		/// vertical pass.
		/// </summary>
		public override void SetLayoutHorizontal() {
			HandleSelfFittingAlongAxis(0);	
		}

		public override void SetLayoutVertical() {
			HandleSelfFittingAlongAxis(1);			
		}
	}
}
