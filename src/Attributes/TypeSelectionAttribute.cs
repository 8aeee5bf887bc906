using System;
using UnityEngine;

namespace elbeRo.Attributes
{
    /// <summary>
    /// Shows a string field as a choice of the type names that derive from the given base type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TypeSelectionAttribute : PropertyAttribute
    {
        public readonly Type BaseType;

        public TypeSelectionAttribute(Type baseType)
        {
            BaseType = baseType;
        }
    }
}
