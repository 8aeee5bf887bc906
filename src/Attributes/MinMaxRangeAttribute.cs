using System;
using UnityEngine;

namespace elbeRo.Attributes
{
    /// <summary>
    /// Marks a MinMaxFloat field whose range may be picked between min and max.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class MinMaxRangeAttribute : PropertyAttribute
    {
        public readonly float min;
        public readonly float max;

        public MinMaxRangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }
}
