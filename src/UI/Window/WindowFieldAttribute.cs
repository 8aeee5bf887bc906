using System;
using UnityEngine;

namespace elbeRo.UI.Window
{
    /// <summary>
    /// Marks a string field that holds the name of a window under the MenuManager, picked in the inspector
    /// among the windows of the given type (any window when no type is given).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class WindowFieldAttribute : PropertyAttribute
    {
        public readonly Type windowType;

        public WindowFieldAttribute(Type windowType = null)
        {
            this.windowType = windowType;
        }
    }
}
