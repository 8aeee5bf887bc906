using System;
using UnityEngine;

namespace elbeRo.Attributes
{
    /// <summary>
    /// Shows a field in the inspector under another label.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class NameAttribute : PropertyAttribute
    {
        public readonly string Name;

        public NameAttribute(string name)
        {
            Name = name;
        }
    }
}
