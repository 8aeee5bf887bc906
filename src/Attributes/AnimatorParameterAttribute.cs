using System;
using UnityEngine;

namespace elbeRo.Attributes
{
    /// <summary>
    /// Marks a string field that names an Animator parameter of the given type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class AnimatorParameterAttribute : PropertyAttribute
    {
        public readonly AnimatorControllerParameterType Type;

        public AnimatorParameterAttribute(AnimatorControllerParameterType type)
        {
            Type = type;
        }
    }
}
