using System;
using UnityEngine;

namespace elbeRo.Attributes
{
    /// <summary>
    /// Shows the number field in the inspector with a spinner that changes it by the step.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SpinnerAttribute : PropertyAttribute
    {
        public readonly float step;

        public SpinnerAttribute(float step)
        {
            this.step = step;
        }
    }
}
