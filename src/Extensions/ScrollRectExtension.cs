/*
 * Picks, from a given list of child rects, the one whose world-space center lies nearest the
 * center of the scroll view.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace elbeRo.Extensions
{
    public static class ScrollRectExtension
    {
        /// <summary>
        /// Get closest transform to center
        /// </summary>
        public static RectTransform GetClosestTransform(this ScrollRect scrollRect, IList<RectTransform> activeChilds)
        {
            RectTransform nearestTransform = null;
            // Starting at float.MaxValue lets the first child always win, and with an empty list
            // the result stays null.
            float distance = float.MaxValue;
            // Get scroller center position :
            RectTransform scrollRectTrans = scrollRect.transform as RectTransform;
            Vector2 centerPosition = scrollRectTrans.GetWorldRect().center;
            for (int i = 0; i < activeChilds.Count; i++)
            {
                RectTransform rect = activeChilds[i];
                // Get each child centor position
                Vector2 childCenterPosition = rect.GetWorldRect().center;
                // Squared distance keeps the same order without a square root, so a child centered
                // 3 right and 4 up from the view scores 25.
                float currDistance = (childCenterPosition - centerPosition).sqrMagnitude;
                // The strict comparison keeps the earlier child when two are tied.
                if (currDistance < distance)
                {
                    nearestTransform = rect;
                    distance = currDistance;
                }
            }
            return nearestTransform;
        }
    }
}
