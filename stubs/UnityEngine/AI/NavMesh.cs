// Part of the plain stand-in for Unity's engine API: NavMesh, the baked navigation mesh. The host's part describes it
// plainly: walkable boxes, each of one area (a box described later lies on top of the earlier ones), off-mesh links
// between points of the mesh, and the areas' costs. Boxes that touch make one surface; paths run straight within a
// surface and cross from surface to surface over active links.
using System.Collections.Generic;

namespace UnityEngine.AI
{
    public static class NavMesh
    {
        internal sealed class Area
        {
            public Bounds bounds;
            public int index;
        }

        internal sealed class Link
        {
            public Vector3 start;
            public Vector3 end;
            public bool activated = true;
        }

        static readonly List<Area> s_Areas = new List<Area>();
        static readonly List<Link> s_Links = new List<Link>();
        static readonly float[] s_Costs = new float[32];

        static NavMesh()
        {
            Reset();
        }

        // --- The host's part (not in Unity's API) ---

        public static void AddWalkable(Bounds bounds, int area = 0)
        {
            s_Areas.Add(new Area { bounds = bounds, index = area });
        }

        // A link that agents cross both ways.
        public static void AddOffMeshLink(Vector3 start, Vector3 end)
        {
            s_Links.Add(new Link { start = start, end = end });
        }

        internal static void Reset()
        {
            s_Areas.Clear();
            s_Links.Clear();
            for (int i = 0; i < s_Costs.Length; i++) s_Costs[i] = 1f;
        }

        // --- Unity's API ---

        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = default;
            Area area = Closest(sourcePosition, areaMask, null, -1, out Vector3 point);
            float distance = Vector3.Distance(sourcePosition, point);
            if (area == null || distance > maxDistance) return false;
            hit = new NavMeshHit(point, distance, area.index, true);
            return true;
        }

        public static void SetAreaCost(int areaIndex, float cost)
        {
            s_Costs[areaIndex] = cost;
            NavMeshAgent.MarkPathsStale();
        }

        public static float GetAreaCost(int areaIndex) => s_Costs[areaIndex];

        // --- The mesh's queries ---

        static bool InMask(Area area, int areaMask) => (areaMask & (1 << area.index)) != 0;

        // The topmost box of the mask's areas that holds the point.
        internal static Area AreaAt(Vector3 point, int areaMask)
        {
            for (int i = s_Areas.Count - 1; i >= 0; i--)
            {
                if (InMask(s_Areas[i], areaMask) && s_Areas[i].bounds.Contains(point)) return s_Areas[i];
            }
            return null;
        }

        // The surface of each box of the mask's areas (-1 for the others): boxes that touch share one.
        static int[] Surfaces(int areaMask)
        {
            int[] surface = new int[s_Areas.Count];
            for (int i = 0; i < surface.Length; i++) surface[i] = InMask(s_Areas[i], areaMask) ? i : -1;
            for (bool joined = true; joined;)
            {
                joined = false;
                for (int i = 0; i < surface.Length; i++)
                {
                    for (int j = 0; j < surface.Length; j++)
                    {
                        if (surface[i] < 0 || surface[j] < 0 || surface[i] == surface[j] || !s_Areas[i].bounds.Intersects(s_Areas[j].bounds)) continue;
                        int from = System.Math.Max(surface[i], surface[j]), to = System.Math.Min(surface[i], surface[j]);
                        for (int k = 0; k < surface.Length; k++) if (surface[k] == from) surface[k] = to;
                        joined = true;
                    }
                }
            }
            return surface;
        }

        static int SurfaceAt(Vector3 point, int areaMask, int[] surface)
        {
            Area area = AreaAt(point, areaMask);
            return area == null ? -1 : surface[s_Areas.IndexOf(area)];
        }

        // The closest point of the mask's boxes (only those of one surface when onSurface is not -1).
        static Area Closest(Vector3 point, int areaMask, int[] surface, int onSurface, out Vector3 closest)
        {
            Area best = null;
            closest = point;
            float bestDistance = float.PositiveInfinity;
            for (int i = 0; i < s_Areas.Count; i++)
            {
                if (!InMask(s_Areas[i], areaMask) || (onSurface >= 0 && surface[i] != onSurface)) continue;
                Vector3 candidate = s_Areas[i].bounds.ClosestPoint(point);
                float distance = (candidate - point).sqrMagnitude;
                if (distance <= bestDistance)
                {
                    best = s_Areas[i];
                    bestDistance = distance;
                    closest = candidate;
                }
            }
            return best;
        }

        // Straight to the closest point of the mesh within the start's surface, or over links to another surface.
        internal static void CalculatePath(Vector3 from, Vector3 to, int areaMask, NavMeshPath path)
        {
            var corners = new List<Vector3>();
            var links = new List<Link>();
            int[] surface = Surfaces(areaMask);
            int start = SurfaceAt(from, areaMask, surface);
            if (start < 0)
            {
                path.Set(corners, links, NavMeshPathStatus.PathInvalid);
                return;
            }
            Area goalArea = Closest(to, areaMask, surface, -1, out Vector3 goal);
            int target = surface[s_Areas.IndexOf(goalArea)];

            // Breadth first over the surfaces; each reached surface keeps the link it was entered by.
            var entered = new Dictionary<int, Link>();
            var reversed = new Dictionary<int, bool>();
            var previous = new Dictionary<int, int>();
            var queue = new Queue<int>();
            entered[start] = null;
            queue.Enqueue(start);
            while (queue.Count > 0 && !entered.ContainsKey(target))
            {
                int current = queue.Dequeue();
                foreach (Link link in s_Links)
                {
                    if (!link.activated) continue;
                    for (int way = 0; way < 2; way++)
                    {
                        Vector3 a = way == 0 ? link.start : link.end, b = way == 0 ? link.end : link.start;
                        int next = SurfaceAt(b, areaMask, surface);
                        if (SurfaceAt(a, areaMask, surface) != current || next < 0 || entered.ContainsKey(next)) continue;
                        entered[next] = link;
                        reversed[next] = way == 1;
                        previous[next] = current;
                        queue.Enqueue(next);
                    }
                }
            }

            NavMeshPathStatus status = Vector3.Distance(goal, to) < 1e-4f ? NavMeshPathStatus.PathComplete : NavMeshPathStatus.PathPartial;
            if (!entered.ContainsKey(target))
            {
                target = start;
                Closest(to, areaMask, surface, start, out goal);
                status = NavMeshPathStatus.PathPartial;
            }
            corners.Add(goal);
            links.Add(null);
            for (int s = target; s != start; s = previous[s])
            {
                Link link = entered[s];
                corners.Insert(0, reversed[s] ? link.start : link.end);
                links.Insert(0, null);
                corners.Insert(0, reversed[s] ? link.end : link.start);
                links.Insert(0, link);
            }
            corners.Insert(0, from);
            links.Insert(0, null);
            path.Set(corners, links, status);
        }

        // The part [tIn, tOut] of the segment from..to (t from 0 to 1) inside the box.
        static bool Clip(Bounds bounds, Vector3 from, Vector3 to, out float tIn, out float tOut)
        {
            tIn = 0f;
            tOut = 1f;
            Vector3 min = bounds.min, max = bounds.max, d = to - from;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d[i]) < 1e-7f)
                {
                    if (from[i] < min[i] || from[i] > max[i]) return false;
                    continue;
                }
                float t1 = (min[i] - from[i]) / d[i], t2 = (max[i] - from[i]) / d[i];
                tIn = Mathf.Max(tIn, Mathf.Min(t1, t2));
                tOut = Mathf.Min(tOut, Mathf.Max(t1, t2));
            }
            return tIn <= tOut;
        }

        // How far (t from 0 to 1) the segment stays on the mask's boxes, from its start on.
        internal static float Trace(Vector3 from, Vector3 to, int areaMask)
        {
            float reached = 0f;
            for (bool grown = true; grown && reached < 1f;)
            {
                grown = false;
                foreach (Area area in s_Areas)
                {
                    if (InMask(area, areaMask) && Clip(area.bounds, from, to, out float tIn, out float tOut) && tIn <= reached + 1e-6f && tOut > reached)
                    {
                        reached = tOut;
                        grown = true;
                    }
                }
            }
            return reached;
        }

        // Where (t from 0 to 1) the segment first enters a box of an area outside the mask; 1 if it never does.
        internal static float FirstOutside(Vector3 from, Vector3 to, int areaMask)
        {
            float first = 1f;
            foreach (Area area in s_Areas)
            {
                if (!InMask(area, areaMask) && Clip(area.bounds, from, to, out float tIn, out float _)) first = Mathf.Min(first, tIn);
            }
            return first;
        }
    }
}
