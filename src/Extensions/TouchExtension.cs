/*
 * Converts a touch's movement into a per-frame delta, measured either as a fraction of the screen
 * or in inches.
 */
using System;
using UnityEngine;

namespace elbeRo.Extensions
{
    public static class TouchExtension
    {
        public static Vector2 GetNormalizedDelta(this Touch touch)
        {
            Vector2 delta = touch.deltaPosition;

            // This is the ratio of frame time to touch sample time: if the touch took 0.008 s and
            // the frame took 0.016 s, a 10 px delta becomes 20 px.
            float touchdeltaTime = Time.deltaTime / touch.deltaTime;

            // A zero touch deltaTime gives infinity or NaN, so in that case the delta is left
            // unscaled.
            if (Single.IsNaN(touchdeltaTime) || Single.IsInfinity(touchdeltaTime))
                touchdeltaTime = 1.0f;

            delta *= touchdeltaTime;

            return new Vector2(delta.x / Screen.width, delta.y / Screen.height);
        }

        public static Vector2 GetDpiDelta(this Touch touch)
        {
            Vector2 delta = touch.deltaPosition;

            float touchdeltaTime = Time.deltaTime / touch.deltaTime;

            if (float.IsNaN(touchdeltaTime) || float.IsInfinity(touchdeltaTime))
                touchdeltaTime = 1.0f;

            delta *= touchdeltaTime;

            return new Vector2(delta.x / Screen.dpi, delta.y / Screen.dpi);
        }
    }
}
