// Part of the plain stand-in for Unity's engine API: OffMeshLinkData, the off-mesh link an agent is on.
namespace UnityEngine.AI
{
    public struct OffMeshLinkData
    {
        internal bool m_Valid;
        internal Vector3 m_StartPos;
        internal Vector3 m_EndPos;

        public bool valid => m_Valid;
        public Vector3 startPos => m_StartPos;
        public Vector3 endPos => m_EndPos;
    }
}
