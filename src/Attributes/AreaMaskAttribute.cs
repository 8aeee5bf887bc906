using System;
using UnityEngine;

namespace elbeRo.Attributes
{
    /// <summary>
    /// Shows an int field as a mask of the NavMesh areas.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class AreaMaskAttribute : PropertyAttribute
    {
    }
}
