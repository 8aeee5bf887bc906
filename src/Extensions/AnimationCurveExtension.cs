/*
 * Sets each key's tangents to the slope of the straight line to its neighbours, so the curve runs
 * linearly between keys.
 */
using UnityEngine;

namespace elbeRo.Extensions
{
    public static class AnimationCurveExtension
    {
        public static void MakeLinear(this AnimationCurve curve)
        {
            var keys = curve.keys;
            for (var i = 0; i < keys.Length; ++i)
            {
                if (i > 0)
                {
                    // Example: keys at (0,0) and (2,4) give 4 / 2 = 2 here and as the first key's
                    // out tangent.
                    keys[i].inTangent = (keys[i].value - keys[i - 1].value) / (keys[i].time - keys[i - 1].time);
                }

                if (i < keys.Length - 1)
                {
                    keys[i].outTangent = (keys[i + 1].value - keys[i].value) / (keys[i + 1].time - keys[i].time);
                }
            }

            // The keys array is a copy, so it must be assigned back for the new tangents to take
            // effect.
            curve.keys = keys;
        }
    }
}
