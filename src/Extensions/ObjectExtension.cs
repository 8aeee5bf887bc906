/*
 * Adds a deep copy that round-trips a value through a string with CustomSerializer, and a destroy
 * call that picks the Unity API valid in play mode or edit mode.
 */
using System;
using UnityEngine;
using elbeRo.Serialization;

namespace elbeRo.Extensions
{
    /// <summary>
    /// Extension class for object
    /// </summary>
    public static class ObjectExtension
    {
        /// <summary>
        /// Clone an object
        /// </summary>
        public static T Clone<T>(this T source)
        {
            // The type check runs before the null check, so even a null source of a
            // non-serializable type throws.
            if (!TypeExtension.IsSerializable(typeof(T)))
            {
                throw new ArgumentException("The type must be serializable.", "source");
            }
            if (ReferenceEquals(source, null))
            {
                return default(T);
            }

            string serializedObject = CustomSerializer.SerializeToString(source);
            return CustomSerializer.DeserializeFromString<T>(serializedObject);
        }

        public static void Destroy(this UnityEngine.Object obj, bool allowDestroyingAssets)
        {
            // Play mode defers destruction to the end of the frame, while edit mode needs
            // DestroyImmediate, which is the only path that uses allowDestroyingAssets.
            if (Application.isPlaying)
                UnityEngine.Object.Destroy(obj);
            else
                UnityEngine.Object.DestroyImmediate(obj, allowDestroyingAssets);
        }
    }
}
