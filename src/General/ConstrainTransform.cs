/*
 * Declares per-axis freeze flags for position, rotation and scale as a serialized bit mask, with
 * fields for a starting position, rotation and scale.
 */
using UnityEngine;
using System;
using elbeRo.Attributes;

namespace elbeRo.General
{
    /// <summary>
    /// Constrains transform position, rotation and scale axes
    /// </summary>
    [AddComponentMenu("elbeRo/General/ConstrainTransform")]
    public class ConstrainTransform : CachedMonoBehaviour
    {
        [Flags]
        public enum TransformConstraints
        {
            None = 0,
            /// <summary>
            /// Flags start at bit 1, so value 1 matches no member and None is the only zero value.
            /// </summary>
            FreezePositionX = 1 << 1,
            FreezePositionY = 1 << 2,
            FreezePositionZ = 1 << 3,
            FreezeRotationX = 1 << 4,
            FreezeRotationY = 1 << 5,
            FreezeRotationZ = 1 << 6,
            FreezeScaleX = 1 << 7,
            FreezeScaleY = 1 << 8,
            FreezeScaleZ = 1 << 9
        }

        [SerializeField]
        [EnumFlagMask]
        private TransformConstraints constraints = TransformConstraints.None;

        private Vector3 initialPosition;
        private Quaternion initialRotation;
        private Vector3 initialScale;
    }
}
