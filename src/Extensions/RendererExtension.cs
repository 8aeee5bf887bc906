using UnityEngine;
using System.Collections.Generic;

namespace elbeRo.Extensions
{
    public static class RendererExtension
    {
        private static readonly float scale = 1000f;

        /// <summary>
        /// Update sorting order base on position
        /// </summary>
        public static void UpdateSortingOrderByPosition(this Renderer renderer)
        {
            renderer.sortingOrder = (short)Mathf.Clamp(-renderer.transform.position.y * scale, short.MinValue, short.MaxValue);
        }

        /// <summary>
        /// Update sorting order base on position
        /// </summary>
        public static void UpdateSortingOrderByPosition(this IList<Renderer> renderers)
        {
            for (int i = 0, n = renderers.Count; i < n; i++)
            {
                UpdateSortingOrderByPosition(renderers[i]);
            }
        }
    }
}
