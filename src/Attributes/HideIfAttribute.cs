using System;
using UnityEngine;

namespace elbeRo.Attributes
{
    /// <summary>
    /// Hides a field in the inspector while the named field holds the given value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class HideIfAttribute : PropertyAttribute
    {
        public readonly string FieldName;
        public readonly object Value;

        public HideIfAttribute(string fieldName, object value)
        {
            FieldName = fieldName;
            Value = value;
        }
    }
}
