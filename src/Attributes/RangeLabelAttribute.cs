using System;
using UnityEngine;

namespace elbeRo.Attributes
{
    /// <summary>
    /// Shows a number field as a slider from min to max, with a label at either end.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class RangeLabelAttribute : PropertyAttribute
    {
        public readonly float min;
        public readonly float max;
        public readonly string minLabel;
        public readonly string maxLabel;

        public RangeLabelAttribute(float min, float max, string minLabel, string maxLabel)
        {
            this.min = min;
            this.max = max;
            this.minLabel = minLabel;
            this.maxLabel = maxLabel;
        }
    }
}
