// Part of the plain stand-in for Unity's engine API: NavMeshHit, the result of a NavMesh query.
namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
        Vector3 m_Position;
        float m_Distance;
        int m_Mask;
        bool m_Hit;

        internal NavMeshHit(Vector3 position, float distance, int area, bool hit)
        {
            m_Position = position;
            m_Distance = distance;
            m_Mask = area < 0 ? 0 : 1 << area;
            m_Hit = hit;
        }

        public Vector3 position => m_Position;
        public float distance => m_Distance;
        // The area mask of the NavMesh at the position.
        public int mask => m_Mask;
        public bool hit => m_Hit;
    }
}
