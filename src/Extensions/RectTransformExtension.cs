using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using elbeRo.Utilities;

namespace elbeRo.Extensions
{
    public static class RectTransformExtension
    {
        /// <summary>
        /// Convert screen point to world point.
        /// This point is most closed value from screen to world.
        /// </summary>
        /// <param name="rectTransform">RectTransform in canvasm may be different canvas mode</param>
        /// <param name="screenPosition">Screen position</param>
        public static Vector3 ScreenPointToWorldPoint(this RectTransform rectTransform, Vector2 screenPosition)
        {
            Canvas canvas = rectTransform.GetComponentInParent<Canvas>();

            Vector3 worldPoint = Vector3.zero;
            if (canvas)
            {
                if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rectTransform, screenPosition, canvas.worldCamera, out worldPoint))
                    return worldPoint;
            }
            return worldPoint;
        }

        /// <summary>
        /// Convert viewport point to world point.
        /// This point is most closed value from viewport to world.
        /// </summary>
        /// <param name="rectTransform">RectTransform in canvas, no need same canvas mode</param>
        /// <param name="viewportPoint">Viewport position</param>
        public static Vector3 ViewportPointToWorldPoint(this RectTransform rectTransform, Vector2 viewportPoint)
        {
            Camera thisCam = CameraUtility.FindCameraForLayer(rectTransform.gameObject.layer);
            Vector3 screenPoint = thisCam.ViewportToScreenPoint(viewportPoint);
            return ScreenPointToWorldPoint(rectTransform, screenPoint);
        }

        /// <summary>
        /// Apply all property from other rect
        /// </summary>
        public static void ApplyFrom(this RectTransform rectTransform, RectTransform other)
        {
            rectTransform.anchoredPosition3D = other.anchoredPosition3D;
            rectTransform.anchorMax = other.anchorMax;
            rectTransform.anchorMin = other.anchorMin;
            rectTransform.offsetMax = other.offsetMax;
            rectTransform.offsetMin = other.offsetMin;
            rectTransform.pivot = other.pivot;
            rectTransform.sizeDelta = other.sizeDelta;
        }

        public static void GetActivateChilds(this RectTransform transform, IList<RectTransform> activeChilds)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                RectTransform rect = transform.GetChild(i) as RectTransform;
                if (rect && rect.gameObject.activeInHierarchy)
                    activeChilds.Add(rect);
            }
        }

        public static Rect GetWorldRect(this RectTransform rectTransform)
        {
            Vector3[] corners = new Vector3[4];
            rectTransform.GetWorldCorners(corners);
            return new Rect(corners[0].x, corners[0].y, corners[2].x - corners[0].x, corners[2].y - corners[0].y);
        }
    }
}
