using System;
using UnityEngine;

namespace elbeRo.Attributes
{
    /// <summary>
    /// Shows a string field as a choice of the full names of the types that derive from the given base type.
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
