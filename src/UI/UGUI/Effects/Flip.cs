/*
 * Mirrors the texture on each quad of a UI mesh by swapping uv0 coordinates between its corners,
 * leaving vertex positions untouched. Vertices are read four at a time as one quad. FlipY swaps
 * corners 0 with 1 and 2 with 3, FlipX swaps 0 with 3 and 1 with 2, and both may apply together.
 */
using UnityEngine;
using UnityEngine.UI;

namespace elbeRo.UI.UGUI.Effects
{
    [AddComponentMenu("elbeRo/UI/UGUI/Effects/Flip Effect")]
    public class Flip : BaseMeshEffect
    {
        [SerializeField]
        private bool flipX;
        [SerializeField]
        private bool flipY;

        /// <summary>
        /// Setting either property only stores the flag; it does not mark the graphic's vertices
        /// dirty.
        /// </summary>
        public bool FlipX
        {
            set
            {
                flipX = value;
            }
            get
            {
                return flipX;
            }
        }

        public bool FlipY
        {
            set
            {
                flipY = value;
            }
            get
            {
                return flipY;
            }
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
                return;

            // Assumes the vertex count is a multiple of four; each group is copied out, swapped
            // and written back.
            for (int i = 0; i < vh.currentVertCount; i += 4)
            {
                UIVertex[] vertices = new UIVertex[4];
                vh.PopulateUIVertex(ref vertices[0], i);
                vh.PopulateUIVertex(ref vertices[1], i + 1);
                vh.PopulateUIVertex(ref vertices[2], i + 2);
                vh.PopulateUIVertex(ref vertices[3], i + 3);

                if (FlipY)
                {
                    FlipUV(ref vertices[0], ref vertices[1]);
                    FlipUV(ref vertices[2], ref vertices[3]);
                }

                if (FlipX)
                {
                    FlipUV(ref vertices[0], ref vertices[3]);
                    FlipUV(ref vertices[1], ref vertices[2]);
                }
                
                vh.SetUIVertex(vertices[0], i);
                vh.SetUIVertex(vertices[1], i + 1);
                vh.SetUIVertex(vertices[2], i + 2);
                vh.SetUIVertex(vertices[3], i + 3);
            }
        }

        /// <summary>
        /// Exchanges only uv0; colors, positions and other UV channels stay with their vertex.
        /// </summary>
        private void FlipUV(ref UIVertex vertex1, ref UIVertex vertex2)
        {
            Vector2 rightUV = vertex1.uv0;
            vertex1.uv0 = vertex2.uv0;
            vertex2.uv0 = rightUV;
        }
    }
}
