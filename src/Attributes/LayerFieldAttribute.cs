using System;
using UnityEngine;

namespace elbeRo.Attributes
{
    /// <summary>
    /// Shows an int field as a choice of the project's layers.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class LayerFieldAttribute : PropertyAttribute
    {
    }
}
