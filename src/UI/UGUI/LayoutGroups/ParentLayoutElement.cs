/*
 * Layout element whose preferred height or width can mirror another RectTransform's size, so
 * layout groups size it after that target.
 */
using UnityEngine;
using UnityEngine.UI;

namespace elbeRo.UI.UGUI.LayoutGroups
{
	public class ParentLayoutElement : LayoutElement
	{
		[SerializeField]
		private bool screenHeight;
		[SerializeField]
		private bool screenWidth;
		[SerializeField]
		private RectTransform target;

		public override float preferredHeight
		{
			get
			{
				// sizeDelta matches the target's real size only when its anchors coincide.
				return screenHeight && target != null ? target.sizeDelta.y : base.preferredHeight;
			}
			set
			{
				base.preferredHeight = value;
			}
		}

		public override float preferredWidth
		{
			get
			{
				return screenWidth && target != null ? target.sizeDelta.x : base.preferredWidth;
			}
			set
			{
				base.preferredWidth = value;
			}
		}
	}
}
