using System;
using UnityEngine;

namespace elbeRo.Attributes
{
    /// <summary>
    /// Shows a string field as a choice of the project's tags.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TagAttribute : PropertyAttribute
    {
    }
}
