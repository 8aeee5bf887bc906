using System.Collections.Generic;
using UnityEngine;
using elbeRo.General;

namespace elbeRo.Rendering
{
    /// <summary>
    /// A trail left behind the moving object: a point is added where the object is whenever it has moved
    /// minVertexDistance from the last one, and each point lives for lifeTime seconds. The trail is alive
    /// while any of its points lives.
    /// </summary>
    [AddComponentMenu("elbeRo/Rendering/ExtendedTrailRenderer")]
    public class ExtendedTrailRenderer : CachedMonoBehaviour
    {
        public float lifeTime = 1.0f;
        public float minVertexDistance = 0.1f;

        private struct Point
        {
            public Vector3 position;
            public float time;
        }

        private readonly List<Point> points = new List<Point>();
        private bool hasLastPosition;
        private Vector3 lastPosition;

        private void Update()
        {
            float now = Time.time;
            points.RemoveAll(point => now - point.time >= lifeTime);

            Vector3 position = cachedTransform.position;
            if (!hasLastPosition || Vector3.Distance(position, lastPosition) >= minVertexDistance)
            {
                points.Add(new Point { position = position, time = now });
                lastPosition = position;
                hasLastPosition = true;
            }
        }

        /// <summary>
        /// Removes all points; the trail starts again where the object is.
        /// </summary>
        public void Clear()
        {
            points.Clear();
            hasLastPosition = false;
        }

        public bool IsAlive()
        {
            return points.Count > 0;
        }
    }
}
