using System;
using UnityEngine;

namespace elbeRo.Attributes
{
    /// <summary>
    /// Shows a [Flags] enum field as a mask of its values.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumFlagMaskAttribute : PropertyAttribute
    {
    }
}
