/*
 * Moves UI mesh vertices vertically along a sine wave of their x position, shaped by the public
 * phase, scale and amplitude fields. With keepCharacter, each quad moves as a block using its
 * first vertex; otherwise every vertex moves separately and glyphs distort.
 */
using UnityEngine;
using UnityEngine.UI;

namespace elbeRo.UI.UGUI.Effects
{
    [AddComponentMenu("elbeRo/UI/UGUI/Effects/Bend Effect")]
    public class VertexBendEffect : BaseMeshEffect
    {
        [SerializeField]
        public float phase = 0.0f;
        [SerializeField]
        private bool keepBaseLine = false;
        [SerializeField]
        public float scale = 10.0f;
        [SerializeField]
        public float amplitude = 35.0f;
        [SerializeField]
        private bool keepCharacter = true;

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
                return;

            if (keepCharacter)
            {
                for (int i = 0; i < vh.currentVertCount; i += 4)
                {
                    UIVertex vertex = new UIVertex();
                    vh.PopulateUIVertex(ref vertex, i);
                    // keepBaseLine shifts the offset range from -amplitude..amplitude to
                    // 0..2*amplitude. At x 0 with phase 0 the offset is 0, or amplitude when
                    // keepBaseLine is set.
                    float offsetY = Mathf.Sin(vertex.position.x * scale + phase) * amplitude + (keepBaseLine ? amplitude : 0);
                    for (int j = 0; j < 4; j++)
                    {
                        vh.PopulateUIVertex(ref vertex, i + j);

                        vertex.position.y += offsetY;
                        vh.SetUIVertex(vertex, i + j);
                    }
                }
            }
            else
            {
                for (int i = 0; i < vh.currentVertCount; i++)
                {
                    UIVertex vertex = new UIVertex();
                    vh.PopulateUIVertex(ref vertex, i);
                    vertex.position.y += Mathf.Sin(vertex.position.x * scale + phase) * amplitude + (keepBaseLine ? amplitude : 0);
                    vh.SetUIVertex(vertex, i);
                }
            }
        }
    }
}
