/*
 * Classifies a point against a clipping rectangle as a bit code, setting one flag for each side
 * the point lies beyond.
 */
using UnityEngine;

namespace elbeRo.Math
{
    /// <summary>
    /// An implementation of a segment clipping using the Cohen-Sutherland algorithm.
    /// </summary>
    public static class CohenSutherland
    {
        /// <summary>
        /// Flags representing one possible outer space region.
        /// </summary>
        private const byte INSIDE = 0,
                           LEFT = 1,
                           RIGHT = 2,
                           BOTTOM = 4,
                           TOP = 8;


        // Compute the bit code for a point (x, y) using the clip rectangle
        // bounded diagonally by (xmin, ymin), and (xmax, ymax)
        private static byte ComputeOutCode(Rect extents, float x, float y)
        {
            byte code;

            code = INSIDE;          // initialised as being inside of clip window

            // Comparisons are strict, so a point exactly on an edge counts as inside, and the else
            // keeps LEFT and RIGHT from both being set.
            if (x < extents.xMin)           // to the left of clip window
                code |= LEFT;
            else if (x > extents.xMax)      // to the right of clip window
                code |= RIGHT;
            // Vertical flags combine with horizontal ones, so a point left of and above the box
            // gets LEFT | TOP = 9.
            if (y < extents.yMin)           // below the clip window
                code |= BOTTOM;
            else if (y > extents.yMax)      // above the clip window
                code |= TOP;

            return code;
        }
    }
}
