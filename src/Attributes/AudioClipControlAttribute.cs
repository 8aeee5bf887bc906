using System;
using UnityEngine;

namespace elbeRo.Attributes
{
    /// <summary>
    /// Shows an AudioClip field with controls to listen to the clip in the inspector.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class AudioClipControlAttribute : PropertyAttribute
    {
    }
}
