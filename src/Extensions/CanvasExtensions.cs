/*
 * Converts a world position to a position in a canvas's RectTransform space, measured from the
 * canvas centre.
 */
using UnityEngine;

namespace elbeRo.Extensions
{
    public static class CanvasExtensions
    {
        public static Vector2 WorldToCanvas(this Canvas canvas, Vector3 worldPosition, Camera camera = null)
        {
            if (camera == null)
            {
                // Camera.main is used when no camera is given.
                camera = Camera.main;
            }

            var viewportPosition = camera.WorldToViewportPoint(worldPosition);
            var rect = canvas.GetComponent<RectTransform>();

            // The 0..1 viewport value is scaled by the canvas size and shifted by half of it.
            // Example: a 1920 x 1080 canvas with viewport (0.75, 0.5) gives (480, 0).
            return new Vector2((viewportPosition.x * rect.sizeDelta.x) - (rect.sizeDelta.x * 0.5f),
                               (viewportPosition.y * rect.sizeDelta.y) - (rect.sizeDelta.y * 0.5f));
        }
    }
}
