/*
 * Pairs a 2D rectangle with a quaternion rotation so both serialize together; both fields stay
 * public and writable.
 */
using System;
using UnityEngine;

namespace elbeRo.Math
{
    [Serializable]
    public class Rect3D
    {
        public Quaternion rotation;

        public Rect rect;

        public Rect3D(Rect rect, Quaternion rotation)
        {
            this.rotation = rotation;
            this.rect = rect;
        }
    }
}
