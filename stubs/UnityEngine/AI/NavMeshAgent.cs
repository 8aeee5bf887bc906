// Part of the plain stand-in for Unity's engine API: NavMeshAgent. No steering, acceleration or avoidance: on each
// step (PlayerLoop, after Update) it works out a pending path and moves straight along its path's corners at its
// speed, until it is within its stopping distance of the end; it waits on an off-mesh link unless it crosses links by
// itself. With updatePosition off it moves its own position, not the transform's.
using System.Collections.Generic;

namespace UnityEngine.AI
{
    public sealed class NavMeshAgent : Behaviour
    {
        static readonly List<NavMeshAgent> s_Agents = new List<NavMeshAgent>();

        NavMeshPath m_Path;
        int m_Next;
        bool m_PathPending;
        Vector3 m_Destination;
        Vector3 m_Velocity;
        Vector3 m_Position;
        bool m_UpdatePosition = true;
        int m_AreaMask = -1;
        readonly Dictionary<int, float> m_AreaCosts = new Dictionary<int, float>();

        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120f;
        public float acceleration { get; set; } = 8f;
        public float stoppingDistance { get; set; }
        /// <summary>
        /// autoBraking and autoRepath are only stored here. The agent keeps its full speed until it
        /// is within its stopping distance, and a stale path is flagged but never worked out again.
        /// Unity slows an auto-braking agent near its destination and repaths a stale path when
        /// autoRepath is set.
        /// </summary>
        public bool autoBraking { get; set; } = true;
        public bool autoRepath { get; set; } = true;
        public bool autoTraverseOffMeshLink { get; set; } = true;
        public int avoidancePriority { get; set; } = 50;
        public bool updateRotation { get; set; } = true;
        public bool isStopped { get; set; }

        public bool updatePosition
        {
            get => m_UpdatePosition;
            set
            {
                if (value != m_UpdatePosition)
                {
                    if (value) transform.position = m_Position;
                    else m_Position = transform.position;
                }
                m_UpdatePosition = value;
            }
        }

        public int areaMask
        {
            get => m_AreaMask;
            set
            {
                if (value != m_AreaMask && m_Path != null) m_Path.m_Stale = true;
                m_AreaMask = value;
            }
        }

        Vector3 Position
        {
            get => m_UpdatePosition ? transform.position : m_Position;
            set
            {
                if (m_UpdatePosition) transform.position = value;
                else m_Position = value;
            }
        }

        internal override void OnEngineEnable() => s_Agents.Add(this);
        internal override void OnEngineDisable() => s_Agents.Remove(this);

        // --- Path ---

        public bool isOnNavMesh => isActiveAndEnabled && NavMesh.AreaAt(Position, -1) != null;

        public Vector3 destination => m_Destination;

        // The path is worked out on the agent's next step.
        public bool SetDestination(Vector3 target)
        {
            if (!isOnNavMesh) return false;
            m_Destination = target;
            m_PathPending = true;
            return true;
        }

        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
        {
            NavMesh.CalculatePath(Position, targetPosition, m_AreaMask, path);
            return path.m_Status != NavMeshPathStatus.PathInvalid;
        }

        public NavMeshPath path
        {
            get => m_Path == null ? new NavMeshPath() : m_Path.Copy();
            set
            {
                m_Path = value.Copy();
                m_Next = 1;
                m_PathPending = false;
                if (m_Path.m_Corners.Length > 0) m_Destination = m_Path.m_Corners[m_Path.m_Corners.Length - 1];
            }
        }

        public void ResetPath()
        {
            m_Path = null;
            m_PathPending = false;
        }

        public bool pathPending => m_PathPending;
        public bool hasPath => m_Path != null && m_Next < m_Path.m_Corners.Length;
        public bool isPathStale => m_Path != null && m_Path.m_Stale;
        public NavMeshPathStatus pathStatus => m_Path == null ? NavMeshPathStatus.PathComplete : m_Path.m_Status;

        // Along the path's corners; unknown (infinity) while the path is pending.
        public float remainingDistance
        {
            get
            {
                if (m_PathPending) return float.PositiveInfinity;
                float distance = 0f;
                Vector3 from = Position;
                for (int i = m_Next; hasPath && i < m_Path.m_Corners.Length; i++)
                {
                    distance += Vector3.Distance(from, m_Path.m_Corners[i]);
                    from = m_Path.m_Corners[i];
                }
                return distance;
            }
        }

        internal static void MarkPathsStale()
        {
            foreach (NavMeshAgent agent in s_Agents)
            {
                if (agent.m_Path != null) agent.m_Path.m_Stale = true;
            }
        }

        // --- Motion ---

        bool Moving => hasPath && !isStopped && (autoTraverseOffMeshLink || !isOnOffMeshLink);

        public Vector3 velocity => m_Velocity;

        public Vector3 desiredVelocity => Moving && remainingDistance > stoppingDistance ? (m_Path.m_Corners[m_Next] - Position).normalized * speed : Vector3.zero;

        internal static void UpdateAgents(float deltaTime)
        {
            foreach (NavMeshAgent agent in s_Agents.ToArray())
            {
                if (agent.isActiveAndEnabled) agent.Step(deltaTime);
            }
        }

        void Step(float deltaTime)
        {
            if (m_PathPending)
            {
                m_PathPending = false;
                m_Path = new NavMeshPath();
                NavMesh.CalculatePath(Position, m_Destination, m_AreaMask, m_Path);
                m_Next = 1;
            }
            Vector3 start = Position, position = start;
            float budget = Mathf.Min(speed * deltaTime, remainingDistance - stoppingDistance);
            while (Moving && budget > 0f)
            {
                Vector3 corner = m_Path.m_Corners[m_Next];
                float distance = Vector3.Distance(position, corner);
                if (distance > budget)
                {
                    position = Vector3.MoveTowards(position, corner, budget);
                    break;
                }
                position = corner;
                budget -= distance;
                m_Next++;
            }
            Position = position;
            m_Velocity = deltaTime > 0f ? (position - start) / deltaTime : Vector3.zero;
            Vector3 facing = new Vector3(m_Velocity.x, 0f, m_Velocity.z);
            if (updateRotation && facing != Vector3.zero)
            {
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(facing), angularSpeed * deltaTime);
            }
        }

        public bool Warp(Vector3 newPosition)
        {
            if (NavMesh.AreaAt(newPosition, -1) == null) return false;
            Position = newPosition;
            ResetPath();
            return true;
        }

        // Kept on the mesh of the agent's areas.
        public void Move(Vector3 offset)
        {
            if (NavMesh.SamplePosition(Position + offset, out NavMeshHit hit, float.PositiveInfinity, m_AreaMask)) Position = hit.position;
        }

        // --- Off-mesh links ---

        public bool isOnOffMeshLink => hasPath && m_Next > 0 && m_Path.m_Links[m_Next - 1] != null;

        public OffMeshLinkData currentOffMeshLinkData => isOnOffMeshLink
            ? new OffMeshLinkData { m_Valid = true, m_StartPos = m_Path.m_Corners[m_Next - 1], m_EndPos = m_Path.m_Corners[m_Next] }
            : default;

        public void CompleteOffMeshLink()
        {
            if (isOnOffMeshLink) Position = m_Path.m_Corners[m_Next++];
        }

        public void ActivateCurrentOffMeshLink(bool activated)
        {
            if (!isOnOffMeshLink) return;
            m_Path.m_Links[m_Next - 1].activated = activated;
            MarkPathsStale();
        }

        // --- Areas ---

        public float GetAreaCost(int areaIndex) => m_AreaCosts.TryGetValue(areaIndex, out float cost) ? cost : NavMesh.GetAreaCost(areaIndex);

        /// <summary>
        /// Costs set here reach only GetAreaCost, because the path searches in Step and
        /// CalculatePath pass just the area mask. In Unity, an agent's own area costs weigh its
        /// path search.
        /// </summary>
        public void SetAreaCost(int areaIndex, float areaCost)
        {
            m_AreaCosts[areaIndex] = areaCost;
            if (m_Path != null) m_Path.m_Stale = true;
        }

        // --- Queries ---

        // True when the mesh of the agent's areas ends before the target.
        public bool Raycast(Vector3 targetPosition, out NavMeshHit hit)
        {
            Vector3 from = Position;
            float reached = NavMesh.Trace(from, targetPosition, m_AreaMask);
            Vector3 end = Vector3.Lerp(from, targetPosition, reached);
            NavMesh.Area area = NavMesh.AreaAt(end, -1);
            hit = new NavMeshHit(end, Vector3.Distance(from, end), area == null ? -1 : area.index, reached < 1f);
            return reached < 1f;
        }

        // The closest side of the box under the agent that borders no other walkable box.
        public bool FindClosestEdge(out NavMeshHit hit)
        {
            hit = default;
            Vector3 p = Position;
            NavMesh.Area area = NavMesh.AreaAt(p, m_AreaMask);
            if (area == null) return false;
            Vector3 min = area.bounds.min, max = area.bounds.max;
            Vector3[] sides = { new Vector3(min.x, p.y, p.z), new Vector3(max.x, p.y, p.z), new Vector3(p.x, p.y, min.z), new Vector3(p.x, p.y, max.z) };
            Vector3[] outward = { Vector3.left, Vector3.right, Vector3.back, Vector3.forward };
            bool found = false;
            for (int i = 0; i < sides.Length; i++)
            {
                float distance = Vector3.Distance(p, sides[i]);
                if (NavMesh.AreaAt(sides[i] + outward[i] * 1e-3f, m_AreaMask) != null || (found && distance >= hit.distance)) continue;
                hit = new NavMeshHit(sides[i], distance, area.index, true);
                found = true;
            }
            return found;
        }

        // Walks the path ahead until an area outside the mask, maxDistance or the path's end; false when maxDistance stops it.
        public bool SamplePathPosition(int areaMask, float maxDistance, out NavMeshHit hit)
        {
            Vector3 from = Position;
            float walked = 0f;
            for (int i = m_Next; ; i++)
            {
                bool end = !hasPath || i >= m_Path.m_Corners.Length;
                Vector3 to = end ? from : m_Path.m_Corners[i];
                float length = Vector3.Distance(from, to);
                float t = NavMesh.FirstOutside(from, to, areaMask);
                bool far = walked + length * t >= maxDistance;
                if (far) t = length > 0f ? (maxDistance - walked) / length : 0f;
                if (end || far || t < 1f)
                {
                    Vector3 point = Vector3.Lerp(from, to, t);
                    NavMesh.Area area = NavMesh.AreaAt(point, -1);
                    hit = new NavMeshHit(point, walked + length * t, area == null ? -1 : area.index, !far);
                    return !far;
                }
                walked += length;
                from = to;
            }
        }
    }
}
