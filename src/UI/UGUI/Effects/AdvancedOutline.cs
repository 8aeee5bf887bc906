/*
 * Outline effect that draws offset copies of the mesh around it, with options for eight directions
 * instead of four, repeated passes and a sharper alpha falloff. ModifyMesh runs one pass per
 * iteration. Each pass reads the current vertex stream, appends offset, recolored copies through
 * ApplyShadowZeroAlloc and writes the result back, so later passes outline the earlier ones.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace elbeRo.UI.UGUI.Effects
{
    [AddComponentMenu("elbeRo/UI/UGUI/Effects/AdvancedOutline")]
    public class AdvancedOutline : Outline
    {
        [SerializeField, Tooltip("Used to make outline fade faster than the gaphic.\nResulting alpha = (graphic * outline) ^ x"), Range(0, 10)]
        private float alphaFactor = 1f;

        [SerializeField, Range(1, 3), Tooltip("exponentially increases vertex count for better visuals, same as adding component multiple times")]
        private int iterations = 1;

        [SerializeField, Tooltip("more performance impact as it uses almost twice the amount of vertices")]
        private bool nicerOutline = false;

        private List<UIVertex> uiVertices;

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
            // Each pass multiplies the vertex count: with four directions, three iterations give
            // 5*5*5 = 125 times the original vertices, and with eight directions they give 729.
            for (int i = 0; i < iterations; i++)
            {
                OutlineIteration(vh);
            }
        }

        private void OutlineIteration(VertexHelper vh)
        {
            if (uiVertices == null)
            {
                uiVertices = new List<UIVertex>();
            }
            uiVertices.Clear();
            vh.GetUIVertexStream(uiVertices);

            float resizeMultiplier = 1f;

            Text text = GetComponent<Text>();
            if (text && text.resizeTextForBestFit)
            {
                // With best fit, the outline distance shrinks with the font: a used size of 20
                // with a max size of 41 gives 20/40 = 0.5.
                resizeMultiplier = (float)text.cachedTextGenerator.fontSizeUsedForBestFit / (text.resizeTextMaxSize - 1);
            }

            var effectX = effectDistance.x * resizeMultiplier;
            var effectY = effectDistance.y * resizeMultiplier;

            // A factor of 0.71 on both axes makes each diagonal offset about 0.71*1.41 ≈ 1.0 times
            // the distance, matching the straight offsets added below.
            var effectX2 = effectX * (nicerOutline ? .71f : 1);
            var effectY2 = effectY * (nicerOutline ? .71f : 1);

            // 8 outlines + core
            // or
            // 4 outlines + core
            int end = uiVertices.Count * (nicerOutline ? 9 : 5);

            if (uiVertices.Capacity < end)
            {
                uiVertices.Capacity = end;
            }
            int count = uiVertices.Count;

            // Each call turns the range start..end into offset copies and appends the untouched
            // vertices to the list's end. After four calls the offset copies fill 0..4*count and
            // the original mesh comes last, at 4*count..5*count.
            ApplyShadowZeroAlloc(uiVertices, effectColor, count * 0, count, effectX2, effectY2);
            ApplyShadowZeroAlloc(uiVertices, effectColor, count * 1, count * 2, effectX2, -effectY2);
            ApplyShadowZeroAlloc(uiVertices, effectColor, count * 2, count * 3, -effectX2, effectY2);
            ApplyShadowZeroAlloc(uiVertices, effectColor, count * 3, count * 4, -effectX2, -effectY2);

            if (nicerOutline)
            {
                ApplyShadowZeroAlloc(uiVertices, effectColor, count * 4, count * 5, effectX, 0);
                ApplyShadowZeroAlloc(uiVertices, effectColor, count * 5, count * 6, -effectX, 0);
                ApplyShadowZeroAlloc(uiVertices, effectColor, count * 6, count * 7, 0, effectY);
                ApplyShadowZeroAlloc(uiVertices, effectColor, count * 7, count * 8, 0, -effectY);
            }

            vh.Clear();
            vh.AddUIVertexTriangleStream(uiVertices);
        }

        protected void ApplyShadowZeroAlloc(System.Collections.Generic.List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
        {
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
                    // Outline alpha times vertex alpha over 255, then raised to alphaFactor: 255
                    // with a vertex alpha of 128 gives 128, and a factor of 2 then gives
                    // (128/255)^2*255 ≈ 64.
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
