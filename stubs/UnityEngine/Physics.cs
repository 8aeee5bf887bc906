// Part of the plain stand-in for Unity's engine API: Physics (3D queries; no solver). Queries are answered
// from the enabled colliders on active GameObjects by their world bounds: casts sweep the query shape's box
// along the direction, overlaps test the boxes against the shape.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        internal static readonly Vector3 DefaultGravity = new Vector3(0f, -9.81f, 0f);

        public static Vector3 gravity { get; set; } = DefaultGravity;

        // --- Casts ---

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
            => First(Sweep(new Bounds(origin, Vector3.zero), direction, maxDistance, layerMask, queryTriggerInteraction), out hitInfo);

        /// <summary>
        /// Sweep sorts its hits nearest first, so this and the other *All casts come back in
        /// distance order. Unity's RaycastAll and the other *All casts return hits in no guaranteed
        /// order.
        /// </summary>
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
            => Sweep(new Bounds(origin, Vector3.zero), direction, maxDistance, layerMask, queryTriggerInteraction).ToArray();

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
            => Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask, queryTriggerInteraction);

        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
            => First(Sweep(Sphere(origin, radius), direction, maxDistance, layerMask, queryTriggerInteraction), out hitInfo);

        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
            => Sweep(Sphere(origin, radius), direction, maxDistance, layerMask, queryTriggerInteraction).ToArray();

        public static bool CapsuleCast(Vector3 point1, Vector3 point2, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
            => First(Sweep(Capsule(point1, point2, radius), direction, maxDistance, layerMask, queryTriggerInteraction), out hitInfo);

        public static RaycastHit[] CapsuleCastAll(Vector3 point1, Vector3 point2, float radius, Vector3 direction, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
            => Sweep(Capsule(point1, point2, radius), direction, maxDistance, layerMask, queryTriggerInteraction).ToArray();

        public static bool BoxCast(Vector3 center, Vector3 halfExtents, Vector3 direction, out RaycastHit hitInfo, Quaternion orientation, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
            => First(Sweep(Box(center, halfExtents, orientation), direction, maxDistance, layerMask, queryTriggerInteraction), out hitInfo);

        public static RaycastHit[] BoxCastAll(Vector3 center, Vector3 halfExtents, Vector3 direction, Quaternion orientation, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
            => Sweep(Box(center, halfExtents, orientation), direction, maxDistance, layerMask, queryTriggerInteraction).ToArray();

        // --- Checks and overlaps ---

        public static bool CheckSphere(Vector3 position, float radius, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
            => OverlapSphere(position, radius, layerMask, queryTriggerInteraction).Length > 0;

        public static bool CheckCapsule(Vector3 start, Vector3 end, float radius, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
            => OverlapCapsule(start, end, radius, layerMask, queryTriggerInteraction).Length > 0;

        public static bool CheckBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
            => OverlapBox(center, halfExtents, orientation, layerMask, queryTriggerInteraction).Length > 0;

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            var result = new List<Collider>();
            foreach (Collider c in Candidates(layerMask, queryTriggerInteraction))
            {
                if (c.bounds.SqrDistance(position) <= radius * radius) result.Add(c);
            }
            return result.ToArray();
        }

        public static Collider[] OverlapCapsule(Vector3 point0, Vector3 point1, float radius, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
            => Overlap(Capsule(point0, point1, radius), layerMask, queryTriggerInteraction);

        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
            => Overlap(Box(center, halfExtents, orientation), layerMask, queryTriggerInteraction);

        // The point of the collider's box, placed at position and rotation, nearest to point (point itself when inside).
        public static Vector3 ClosestPoint(Vector3 point, Collider collider, Vector3 position, Quaternion rotation)
        {
            // This measures against the collider's box. Unity measures against the collider's real
            // shape, so for a sphere or capsule collider the result here lies on the box rather
            // than on the curved surface.
            Vector3 scale = collider.transform.lossyScale;
            Vector3 local = Quaternion.Inverse(rotation) * (point - position);
            local = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
            return position + rotation * Vector3.Scale(collider.LocalBounds().ClosestPoint(local), scale);
        }

        // --- Shared ---

        static Bounds Sphere(Vector3 center, float radius) => new Bounds(center, Vector3.one * (radius * 2f));

        static Bounds Capsule(Vector3 point1, Vector3 point2, float radius)
        {
            Bounds shape = Sphere(point1, radius);
            shape.Encapsulate(Sphere(point2, radius));
            return shape;
        }

        /// <summary>
        /// A turned box is replaced by the axis-aligned box around its eight corners, so casts and
        /// overlaps can hit where Unity's rotated box would not. For example, half extents (1,1,1)
        /// turned 45 degrees about y become about (1.41,1,1.41).
        /// </summary>
        static Bounds Box(Vector3 center, Vector3 halfExtents, Quaternion orientation)
        {
            var shape = new Bounds(center, Vector3.zero);
            for (int i = 0; i < 8; i++)
            {
                shape.Encapsulate(center + orientation * new Vector3((i & 1) != 0 ? halfExtents.x : -halfExtents.x, (i & 2) != 0 ? halfExtents.y : -halfExtents.y, (i & 4) != 0 ? halfExtents.z : -halfExtents.z));
            }
            return shape;
        }

        // Enabled colliders on active GameObjects in the layer mask; triggers unless asked to ignore them
        // (UseGlobal follows Unity's default, queries hit triggers).
        static IEnumerable<Collider> Candidates(int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && !(c.isTrigger && queryTriggerInteraction == QueryTriggerInteraction.Ignore)) yield return c;
            }
        }

        static Collider[] Overlap(Bounds shape, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            var result = new List<Collider>();
            foreach (Collider c in Candidates(layerMask, queryTriggerInteraction))
            {
                if (c.bounds.Intersects(shape)) result.Add(c);
            }
            return result.ToArray();
        }

        static bool First(List<RaycastHit> hits, out RaycastHit hitInfo)
        {
            hitInfo = hits.Count > 0 ? hits[0] : default;
            return hits.Count > 0;
        }

        // Moves the shape's box along direction and reports, nearest first, each collider box it touches within
        // maxDistance. Colliders the shape already overlaps at the start are not reported (so a body's own
        // colliders are never hit by its sweep).
        internal static List<RaycastHit> Sweep(Bounds shape, Vector3 direction, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            var hits = new List<RaycastHit>();
            var ray = new Ray(shape.center, direction);
            foreach (Collider c in Candidates(layerMask, queryTriggerInteraction))
            {
                Bounds box = c.bounds, grown = box;
                grown.Expand(shape.size);
                if (grown.Contains(shape.center) || !grown.IntersectRay(ray, out float distance) || distance > maxDistance) continue;
                Vector3 at = ray.GetPoint(distance), offset = at - grown.center, extents = grown.extents;
                // The face entered is the one the touch point lies on; its normal faces against the direction.
                int axis = 0;
                for (int i = 1; i < 3; i++)
                {
                    if (Mathf.Abs(offset[i]) - extents[i] > Mathf.Abs(offset[axis]) - extents[axis]) axis = i;
                }
                Vector3 normal = Vector3.zero;
                normal[axis] = -Mathf.Sign(ray.direction[axis]);
                // The normal is always one of the six axis directions. For a sphere or capsule
                // collider, Unity reports the normal of the curved surface at the hit.
                hits.Add(new RaycastHit { collider = c, point = box.ClosestPoint(at), normal = normal, distance = distance });
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits;
        }
    }
}
