/*
 * Provides per-channel colour arithmetic. The Color32 versions convert to 0..1 floats, do the
 * calculation and convert the result back to Color32.
 */
using UnityEngine;
using UnityEngine.UI;

namespace elbeRo.Extensions
{
    public static class ColorExtension
    {
        public static Color Multiply(this Color lhs, Color rhs)
        {
            return new Color(lhs.r * rhs.r, lhs.g * rhs.g, lhs.b * rhs.b, lhs.a * rhs.a);
        }

        public static Color32 Multiply(this Color32 lhs, Color32 rhs)
        {
            Color lhsColor = lhs;
            Color rhsColor = rhs;

            // Example: 128 times 255 becomes about 0.502 times 1, which converts back to 128.
            return new Color(lhsColor.r * rhsColor.r, lhsColor.g * rhsColor.g, lhsColor.b * rhsColor.b, lhsColor.a * rhsColor.a);
        }
        
        public static Color32 Add(this Color32 lhs, Color32 rhs)
        {
            Color lhsColor = lhs;
            Color rhsColor = rhs;

            // Each channel is clamped to 0..1, so 200 + 100 stops at 255 instead of wrapping.
            return new Color(Mathf.Clamp01(lhsColor.r + rhsColor.r), 
                             Mathf.Clamp01(lhsColor.g + rhsColor.g), 
                             Mathf.Clamp01(lhsColor.b + rhsColor.b),
                             Mathf.Clamp01(lhsColor.a + rhsColor.a));
        }
        
        public static Color32 Subtract(this Color32 lhs, Color32 rhs, bool subtractAlpha = false)
        {
            Color lhsColor = lhs;
            Color rhsColor = rhs;

            // Alpha is kept from lhs unless subtractAlpha is true; the other channels are clamped
            // at 0.
            return new Color(Mathf.Clamp01(lhsColor.r - rhsColor.r),
                             Mathf.Clamp01(lhsColor.g - rhsColor.g),
                             Mathf.Clamp01(lhsColor.b - rhsColor.b),
                             subtractAlpha ? Mathf.Clamp01(lhsColor.a - rhsColor.a) : lhsColor.a);
        }

        public static Color32 Blend(this Color32 lhs, Color32 rhs, float blend)
        {
            // Color.Lerp clamps blend to 0..1, so 0 returns lhs and 1 returns rhs.
            return Color.Lerp(lhs, rhs, blend);
        }
    }
}
