/*
 * Shadow effect that adds one offset, recolored copy of the mesh ahead of it in the stream, with
 * alphaFactor sharpening the shadow's alpha falloff.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace elbeRo.UI.UGUI.Effects
{
    [AddComponentMenu("elbeRo/UI/UGUI/Effects/AdvancedShadow")]
    public class AdvancedShadow : Shadow
    {
        [SerializeField, Tooltip("Used to make shadow fade faster than the graphic.\nResulting alpha = (graphic.a * shadow.a) ^ alphaFactor")]
        private float alphaFactor = 1f;

        /// <summary>
        /// Reused across ModifyMesh calls, so each rebuild refills the same list instead of
        /// allocating a new one.
        /// </summary>
        private List<UIVertex> uIVertices;

        /// <summary>
        /// handles the add shadow logic
        /// </summary>
        /// <param name="vh"></param>
        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
            {
                return;
            }

            if (uIVertices == null)
            {
                uIVertices = new List<UIVertex>();
            }
            uIVertices.Clear();
            vh.GetUIVertexStream(uIVertices);

            Color shadowColor = effectColor;
            // Works the same way as AdvancedOutline's ApplyShadowZeroAlloc: for n vertices the
            // shadow ends up at 0..n and the original mesh is appended at n..2n, after the shadow.
            ApplyShadowZeroAlloc(uIVertices, shadowColor, 0, uIVertices.Count, effectDistance.x, effectDistance.y);

            vh.Clear();
            vh.AddUIVertexTriangleStream(uIVertices);
        }

        protected void ApplyShadowZeroAlloc(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
        {
            // Leaves room for one appended copy per vertex in the range, so the Adds in the loop
            // don't reallocate.
            int capacity = verts.Count + end - start;
            if (verts.Capacity < capacity)
            {
                verts.Capacity = capacity;
            }
            for (int i = start; i < end; i++)
            {
                UIVertex vt = verts[i];
                Vector3 v = vt.position;
                Color32 destColor = color;
                verts.Add(vt);
                v.x += x;
                v.y += y;
                vt.position = v;
                if (useGraphicAlpha)
                {
                    // Because alpha/255 lies in 0..1, an alphaFactor above 1 makes the shadow fade
                    // faster than the graphic, and one below 1 makes it fade slower.
                    destColor.a = (byte)((destColor.a * vt.color.a) / 255);
                    if (this.alphaFactor != 1)
                        destColor.a = (byte)(Mathf.Pow(destColor.a / 255f, this.alphaFactor) * 255);
                }
                vt.color = destColor;
                verts[i] = vt;
            }
        }
    }
}
