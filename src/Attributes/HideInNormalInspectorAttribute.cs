using System;
using UnityEngine;

namespace elbeRo.Attributes
{
    /// <summary>
    /// Hides the field in the normal inspector; the debug inspector still shows it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInNormalInspectorAttribute : PropertyAttribute
    {
    }
}
