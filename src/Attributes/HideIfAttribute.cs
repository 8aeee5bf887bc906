using System;
using UnityEngine;

namespace elbeRo.Attributes
{
    /// <summary>
    /// Hides the field in the inspector while the named bool field has the given value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class HideIfAttribute : PropertyAttribute
    {
        public readonly string fieldName;

        public readonly bool value;

        public HideIfAttribute(string fieldName, bool value)
        {
            this.fieldName = fieldName;
            this.value = value;
        }
    }
}
