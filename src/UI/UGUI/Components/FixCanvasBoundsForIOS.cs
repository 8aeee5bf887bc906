/*
 * Every frame, fits the target RectTransform's anchors to a screen-space area, and writes anchors
 * only when the area differs from the last one applied.
 */
using UnityEngine;
using elbeRo.General;

namespace elbeRo.UI.UGUI.Components
{
    public class FixCanvasBoundsForIOS : CachedMonoBehaviour
	{
		[SerializeField]
		private RectTransform target;

		/// <summary>
		/// Starts as an empty rect, so the first UpdateSafeArea, in Awake, applies anchors for any
		/// non-zero screen size.
		/// </summary>
		private Rect lastSafeArea = new Rect(0,0,0,0);

		public RectTransform Target
		{
			get
			{
				if (target == null)
				{
					target = cachedRectTransform;
				}

				return target;
			}
		}

		protected override void Awake()
		{
			base.Awake();
			UpdateSafeArea();
		}

		private void Update()
		{
				UpdateSafeArea();
		}

		private void UpdateSafeArea()
		{
			Rect safeArea = GetSafeArea();

			if (safeArea != lastSafeArea)
			{
				ApplySafeArea(safeArea);
			}
		}

		private void ApplySafeArea(Rect area)
		{
			// Pixels become normalized anchors; GetSafeArea returns the full screen, so on a
			// 1080x1920 screen the anchors are (0,0) and (1,1).
			Vector2 anchorMin = area.position;
			Vector2 anchorMax = area.position + area.size;
			anchorMin.x /= Screen.width;
			anchorMin.y /= Screen.height;
			anchorMax.x /= Screen.width;
			anchorMax.y /= Screen.height;
			Target.anchorMin = anchorMin;
			Target.anchorMax = anchorMax;

			lastSafeArea = area;
		}

		private Rect GetSafeArea() {
			var screenWidth = Screen.width;
			var screenHeight = Screen.height;
			float x = 0f;
			float y = 0f;
			float w = screenWidth;
			float h = screenHeight;

			return new Rect(x, y, w, h);
		}
	}
}
