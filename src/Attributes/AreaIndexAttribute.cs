using System;
using UnityEngine;

namespace elbeRo.Attributes
{
    /// <summary>
    /// Shows an int field as a choice of one NavMesh area index.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class AreaIndexAttribute : PropertyAttribute
    {
    }
}
