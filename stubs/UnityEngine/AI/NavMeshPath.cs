// Part of the plain stand-in for Unity's engine API: NavMeshPath, the corners of a path and its status.
using System.Collections.Generic;

namespace UnityEngine.AI
{
    public sealed class NavMeshPath
    {
        internal Vector3[] m_Corners = new Vector3[0];
        // The off-mesh link that starts at each corner, or null.
        internal NavMesh.Link[] m_Links = new NavMesh.Link[0];
        internal NavMeshPathStatus m_Status = NavMeshPathStatus.PathInvalid;
        internal bool m_Stale;

        public NavMeshPath() { }

        public Vector3[] corners => (Vector3[])m_Corners.Clone();
        public NavMeshPathStatus status => m_Status;

        internal void Set(List<Vector3> corners, List<NavMesh.Link> links, NavMeshPathStatus status)
        {
            m_Corners = corners.ToArray();
            m_Links = links.ToArray();
            m_Status = status;
            m_Stale = false;
        }

        internal NavMeshPath Copy()
        {
            return new NavMeshPath { m_Corners = m_Corners, m_Links = m_Links, m_Status = m_Status };
        }
    }
}
