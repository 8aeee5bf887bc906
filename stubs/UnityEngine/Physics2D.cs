// Part of the plain stand-in for Unity's engine API: Physics2D (no solver: queries are answered from the
// boxes (bounds) of the enabled 2D colliders in the scene; a cast sweeps the shape's box; triggers are hit).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics2D
    {
        // Per layer, the layers it collides with.
        static readonly int[] s_LayerCollisionMasks = new int[32];

        static Physics2D() => Reset();

        public static Vector2 gravity { get; set; }

        internal static void Reset()
        {
            gravity = new Vector2(0f, -9.81f);
            for (int i = 0; i < s_LayerCollisionMasks.Length; i++) s_LayerCollisionMasks[i] = -1;
        }

        // As one IgnoreLayerCollision call per layer: the matrix stays symmetric.
        public static void SetLayerCollisionMask(int layer, int layerMask)
        {
            for (int other = 0; other < 32; other++)
            {
                bool collide = (layerMask & (1 << other)) != 0;
                s_LayerCollisionMasks[layer] = collide ? s_LayerCollisionMasks[layer] | (1 << other) : s_LayerCollisionMasks[layer] & ~(1 << other);
                s_LayerCollisionMasks[other] = collide ? s_LayerCollisionMasks[other] | (1 << layer) : s_LayerCollisionMasks[other] & ~(1 << layer);
            }
        }

        internal static bool LayersCollide(int layerA, int layerB) => (s_LayerCollisionMasks[layerA] & (1 << layerB)) != 0;

        // --- Casts ---

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask, float minDepth, float maxDepth)
            => First(RaycastAll(origin, direction, distance, layerMask, minDepth, maxDepth));

        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance, int layerMask, float minDepth, float maxDepth)
            => Sweep(origin, Vector2.zero, direction, distance, Filter(layerMask, minDepth, maxDepth)).ToArray();

        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask, float minDepth) => First(LinecastAll(start, end, layerMask, minDepth));

        public static RaycastHit2D[] LinecastAll(Vector2 start, Vector2 end, int layerMask, float minDepth)
            => Sweep(start, Vector2.zero, end - start, (end - start).magnitude, Filter(layerMask, minDepth, float.PositiveInfinity)).ToArray();

        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask, float minDepth, float maxDepth)
            => First(BoxCastAll(origin, size, angle, direction, distance, layerMask, minDepth, maxDepth));

        public static RaycastHit2D[] BoxCastAll(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask, float minDepth, float maxDepth)
            => Sweep(origin, HalfSize(size, angle), direction, distance, Filter(layerMask, minDepth, maxDepth)).ToArray();

        /// <summary>
        /// capsuleDirection is ignored, and the capsule is swept as a box of the same size and
        /// angle. Unity casts a capsule with rounded ends.
        /// </summary>
        public static RaycastHit2D CapsuleCast(Vector2 origin, Vector2 size, CapsuleDirection2D capsuleDirection, float angle, Vector2 direction, float distance, int layerMask, float minDepth, float maxDepth)
            => BoxCast(origin, size, angle, direction, distance, layerMask, minDepth, maxDepth);

        public static RaycastHit2D[] CapsuleCastAll(Vector2 origin, Vector2 size, CapsuleDirection2D capsuleDirection, float angle, Vector2 direction, float distance, int layerMask, float minDepth, float maxDepth)
            => BoxCastAll(origin, size, angle, direction, distance, layerMask, minDepth, maxDepth);

        public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance, int layerMask, float minDepth, float maxDepth)
            => First(CircleCastAll(origin, radius, direction, distance, layerMask, minDepth, maxDepth));

        /// <summary>
        /// The circle is swept as a square with sides of 2 × radius. It can therefore hit a
        /// collider near the square's corner where Unity's circle would pass by.
        /// </summary>
        public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction, float distance, int layerMask, float minDepth, float maxDepth)
            => BoxCastAll(origin, Vector2.one * (radius * 2f), 0f, direction, distance, layerMask, minDepth, maxDepth);

        // The 3D ray meets each collider in the plane of its depth; nearest first.
        public static RaycastHit2D GetRayIntersection(Ray ray, float distance, int layerMask) => First(GetRayIntersectionAll(ray, distance, layerMask));

        public static RaycastHit2D[] GetRayIntersectionAll(Ray ray, float distance, int layerMask)
        {
            var hits = new List<RaycastHit2D>();
            foreach (Collider2D collider in Find(Filter(layerMask, float.NegativeInfinity, float.PositiveInfinity)))
            {
                float enter = (collider.transform.position.z - ray.origin.z) / ray.direction.z;
                Vector2 point = ray.GetPoint(enter);
                if (!(enter >= 0f) || enter > distance || !Area(collider).Contains(point)) continue;
                hits.Add(new RaycastHit2D { collider = collider, point = point, centroid = point, distance = enter, fraction = enter / distance });
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        // Sweeps a box of the given half size from the origin: the target's box grown by it is hit by the centre's ray.
        internal static List<RaycastHit2D> Sweep(Vector2 origin, Vector2 halfSize, Vector2 direction, float distance, Predicate<Collider2D> match)
        {
            var hits = new List<RaycastHit2D>();
            Vector2 along = direction.normalized;
            foreach (Collider2D collider in Find(match))
            {
                Bounds area = Area(collider);
                Vector2 min = (Vector2)area.min - halfSize, max = (Vector2)area.max + halfSize;
                float enter = 0f, exit = distance;
                int axis = -1;
                bool miss = false;
                for (int i = 0; i < 2 && !miss; i++)
                {
                    if (along[i] == 0f)
                    {
                        miss = origin[i] < min[i] || origin[i] > max[i];
                        continue;
                    }
                    float near = (min[i] - origin[i]) / along[i], far = (max[i] - origin[i]) / along[i];
                    if (near > far) { float swap = near; near = far; far = swap; }
                    if (near > enter) { enter = near; axis = i; }
                    if (far < exit) exit = far;
                    miss = enter > exit;
                }
                if (miss) continue;
                // Starting inside: the hit is at the origin, facing back along the cast.
                Vector2 normal = -along;
                if (axis >= 0)
                {
                    normal = Vector2.zero;
                    normal[axis] = -Mathf.Sign(along[axis]);
                }
                Vector2 centroid = origin + along * enter;
                hits.Add(new RaycastHit2D { collider = collider, centroid = centroid, point = area.ClosestPoint(centroid), normal = normal, distance = enter, fraction = enter / distance });
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits;
        }

        /// <summary>
        /// A box turned by angle degrees is replaced by the unturned box that encloses it, where
        /// Unity tests the rotated box itself. Size (2,2) at 45 degrees gives half size about
        /// (1.41,1.41) instead of (1,1); size (2,0) at 90 degrees gives (0,1).
        /// </summary>
        static Vector2 HalfSize(Vector2 size, float angle)
        {
            float cos = Mathf.Abs(Mathf.Cos(angle * Mathf.Deg2Rad)), sin = Mathf.Abs(Mathf.Sin(angle * Mathf.Deg2Rad));
            return new Vector2(cos * size.x + sin * size.y, sin * size.x + cos * size.y) * 0.5f;
        }

        static RaycastHit2D First(RaycastHit2D[] hits) => hits.Length > 0 ? hits[0] : default;

        // --- Overlaps ---

        public static Collider2D OverlapArea(Vector2 pointA, Vector2 pointB, int layerMask, float minDepth, float maxDepth)
            => First(OverlapAreaAll(pointA, pointB, layerMask, minDepth, maxDepth));

        public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB, int layerMask, float minDepth, float maxDepth)
        {
            var box = new Bounds((pointA + pointB) * 0.5f, Vector2.Max(pointA, pointB) - Vector2.Min(pointA, pointB));
            return OverlapBox(box, Filter(layerMask, minDepth, maxDepth));
        }

        public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask, float minDepth, float maxDepth)
            => First(OverlapBox(new Bounds(point, HalfSize(size, angle) * 2f), Filter(layerMask, minDepth, maxDepth)));

        /// <summary>
        /// As with CapsuleCast, direction is ignored and the capsule is tested as a box of the same
        /// size and angle.
        /// </summary>
        public static Collider2D OverlapCapsule(Vector2 point, Vector2 size, CapsuleDirection2D direction, float angle, int layerMask, float minDepth, float maxDepth)
            => OverlapBox(point, size, angle, layerMask, minDepth, maxDepth);

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask, float minDepth, float maxDepth)
            => First(OverlapCircleAll(point, radius, layerMask, minDepth, maxDepth));

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask, float minDepth, float maxDepth)
        {
            Predicate<Collider2D> filter = Filter(layerMask, minDepth, maxDepth);
            return Find(c => filter(c) && Area(c).SqrDistance(point) <= radius * radius).ToArray();
        }

        public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask, float minDepth, float maxDepth)
        {
            Predicate<Collider2D> filter = Filter(layerMask, minDepth, maxDepth);
            return Find(c => filter(c) && Area(c).Contains(point)).ToArray();
        }

        public static int OverlapPoint(Vector2 point, ContactFilter2D contactFilter, Collider2D[] results)
            => Fill(Find(c => !contactFilter.IsFiltering(c) && Area(c).Contains(point)), results);

        public static int OverlapCollider(Collider2D collider, ContactFilter2D contactFilter, Collider2D[] results)
            => Fill(Find(c => !contactFilter.IsFiltering(c) && Overlaps(collider, c)), results);

        static Collider2D[] OverlapBox(Bounds box, Predicate<Collider2D> match) => Find(c => match(c) && Area(c).Intersects(box)).ToArray();

        static Collider2D First(Collider2D[] colliders) => colliders.Length > 0 ? colliders[0] : null;

        // --- Contacts ---

        // Touching: the boxes meet and the layers collide.
        public static bool IsTouching(Collider2D collider1, Collider2D collider2)
            => collider1 && collider2 && collider1.isActiveAndEnabled && collider2.isActiveAndEnabled
               && LayersCollide(collider1.gameObject.layer, collider2.gameObject.layer) && Overlaps(collider1, collider2);

        /// <summary>
        /// Like IsTouching, this tests the colliders' boxes at the moment of the call. Unity
        /// answers both from the contacts of the last physics update, so a collider moved since
        /// that update can give a different answer here.
        /// </summary>
        public static bool IsTouchingLayers(Collider2D collider, int layerMask)
            => collider && Find(c => (layerMask & (1 << c.gameObject.layer)) != 0 && IsTouching(collider, c)).Count > 0;

        // A contact for each non-trigger collider touching this one, at the middle of their nearest points.
        public static int GetContacts(Collider2D collider, ContactPoint2D[] contacts)
        {
            // Each touching pair yields exactly one contact here. Unity can report two contact
            // points for a pair such as two boxes lying face to face.
            var found = new List<ContactPoint2D>();
            foreach (Collider2D other in Find(c => !c.isTrigger && !collider.isTrigger && IsTouching(collider, c)))
            {
                ColliderDistance2D distance = Distance(collider, other);
                found.Add(new ContactPoint2D { collider = other, otherCollider = collider, point = (distance.pointA + distance.pointB) * 0.5f, normal = -distance.normal, separation = distance.distance });
            }
            return Fill(found, contacts);
        }

        // The nearest points of the two boxes; when they overlap, across the axis of least overlap.
        public static ColliderDistance2D Distance(Collider2D colliderA, Collider2D colliderB)
        {
            if (!colliderA || !colliderB) return default;
            Bounds a = Area(colliderA), b = Area(colliderB);
            Vector2 low = Vector2.Max(a.min, b.min), high = Vector2.Min(a.max, b.max), pointA = Vector2.zero, pointB = Vector2.zero;
            bool apart = low.x > high.x || low.y > high.y;
            int axis = high.x - low.x <= high.y - low.y ? 0 : 1;
            for (int i = 0; i < 2; i++)
            {
                if (low[i] <= high[i] && (apart || i != axis))
                {
                    pointA[i] = pointB[i] = (low[i] + high[i]) * 0.5f;
                    continue;
                }
                bool ahead = b.center[i] >= a.center[i];
                pointA[i] = ahead ? a.max[i] : a.min[i];
                pointB[i] = ahead ? b.min[i] : b.max[i];
            }
            Vector2 between = pointB - pointA;
            return new ColliderDistance2D
            {
                isValid = true,
                pointA = pointA,
                pointB = pointB,
                distance = apart ? between.magnitude : -between.magnitude,
                normal = apart ? between.normalized : -between.normalized
            };
        }

        // --- The scene's colliders ---

        // Two colliders overlap when their boxes meet; colliders of one body never do.
        internal static bool Overlaps(Collider2D a, Collider2D b)
        {
            Rigidbody2D body = a.GetComponentInParent<Rigidbody2D>();
            return a != b && (!body || body != b.GetComponentInParent<Rigidbody2D>()) && Area(a).Intersects(Area(b));
        }

        internal static Bounds Area(Collider2D collider)
        {
            Bounds bounds = collider.bounds;
            bounds.center = (Vector2)bounds.center;
            return bounds;
        }

        internal static List<Collider2D> Find(Predicate<Collider2D> match)
        {
            var result = new List<Collider2D>();
            foreach (GameObject go in SceneRoots.AllGameObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Collider2D collider in go.GetComponents<Collider2D>())
                {
                    if (collider.enabled && match(collider)) result.Add(collider);
                }
            }
            return result;
        }

        static Predicate<Collider2D> Filter(int layerMask, float minDepth, float maxDepth)
        {
            return c => (layerMask & (1 << c.gameObject.layer)) != 0 && c.transform.position.z >= minDepth && c.transform.position.z <= maxDepth;
        }

        internal static int Fill<T>(List<T> found, T[] results)
        {
            int count = Math.Min(found.Count, results.Length);
            found.CopyTo(0, results, 0, count);
            return count;
        }
    }
}
