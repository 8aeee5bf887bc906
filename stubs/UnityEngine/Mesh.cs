// Part of the plain stand-in for Unity's engine API: Mesh (vertices and triangles; nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0];
        int[] m_Triangles = new int[0];

        public Vector3[] vertices
        {
            get => (Vector3[])m_Vertices.Clone();
            set { m_Vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); RecalculateBounds(); }
        }

        public int[] triangles
        {
            get => (int[])m_Triangles.Clone();
            // Indices are stored without any check in this stub, unlike Unity, which logs an error
            // and rejects triangles whose indices point past the vertex array.
            set => m_Triangles = value == null ? new int[0] : (int[])value.Clone();
        }

        public Bounds bounds { get; set; }

        void RecalculateBounds()
        {
            if (m_Vertices.Length == 0) { bounds = default; return; }
            var b = new Bounds(m_Vertices[0], Vector3.zero);
            foreach (Vector3 v in m_Vertices) b.Encapsulate(v);
            bounds = b;
        }

        // One sub-mesh: the instances' vertices (moved by their matrices when useMatrices) and triangles appended in order.
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            var vertices = new List<Vector3>();
            var triangles = new List<int>();
            foreach (CombineInstance instance in combine)
            {
                if (!instance.mesh) continue;
                int start = vertices.Count;
                foreach (Vector3 v in instance.mesh.m_Vertices) vertices.Add(useMatrices ? instance.transform.MultiplyPoint3x4(v) : v);
                foreach (int t in instance.mesh.m_Triangles) triangles.Add(start + t);
            }
            m_Vertices = vertices.ToArray();
            m_Triangles = triangles.ToArray();
            RecalculateBounds();
        }
    }
}
