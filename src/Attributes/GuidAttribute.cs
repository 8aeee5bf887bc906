using System;
using UnityEngine;

namespace elbeRo.Attributes
{
    /// <summary>
    /// Marks a string field that holds a GUID.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class GuidAttribute : PropertyAttribute
    {
    }
}
