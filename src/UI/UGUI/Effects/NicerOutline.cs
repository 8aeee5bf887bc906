/*
 * Draws an outline by emitting eight offset copies of a UI mesh, one toward each side and corner,
 * in a single color, then the unmodified mesh on top. ModifyMesh reads the triangle stream, scales
 * the offset for best-fit Text and runs ApplyShadow eight times. Each pass turns the current
 * trailing block of vertices into a shadow in place while appending an untouched copy, so the
 * originals keep moving to the end. The property setters mark the graphic's vertices dirty, so the
 * outline is rebuilt when settings change.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace elbeRo.UI.UGUI.Effects
{

    [AddComponentMenu("UI/Effects/Extensions/Nicer Outline")]
    public class NicerOutline : BaseMeshEffect
    {
        [SerializeField]
        private Color effectColor = new Color(0f, 0f, 0f, 0.5f);

        [SerializeField]
        private Vector2 effectDistance = new Vector2(1f, -1f);

        [SerializeField]
        private bool useGraphicAlpha = true;

        public Color EffectColor
        {
            get
            {
                return effectColor;
            }
            set
            {
                effectColor = value;
                if (graphic != null)
                {
                    graphic.SetVerticesDirty();
                }
            }
        }

        public Vector2 EffectDistance
        {
            get
            {
                return effectDistance;
            }
            set
            {
                // Each axis is clamped to -600..600, and an unchanged value returns before
                // dirtying the mesh.
                if (value.x > 600)
                    value.x = 600;
                if (value.x < -600)
                    value.x = -600;

                if (value.y > 600)
                    value.y = 600;
                if (value.y < -600)
                    value.y = -600;

                if (effectDistance == value)
                    return;

                effectDistance = value;

                if (graphic != null)
                    graphic.SetVerticesDirty();
            }
        }

        public bool UseGraphicAlpha
        {
            get
            {
                return useGraphicAlpha;
            }
            set
            {
                useGraphicAlpha = value;
                if (graphic != null)
                    graphic.SetVerticesDirty();
            }
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
            {
                return;
            }

            var output = new List<UIVertex>();
            vh.GetUIVertexStream(output);

            Text text = GetComponent<Text>();
            float scaleFac = 1;
            // With best fit, the offset shrinks with the chosen font size: font size 20 with a
            // maximum of 41 gives 20/40 = 0.5, halving the distance.
            if (text && text.resizeTextForBestFit)
            {
                scaleFac = (float)text.cachedTextGenerator.fontSizeUsedForBestFit / (text.resizeTextMaxSize - 1);
            }
            float horizontal = EffectDistance.x * scaleFac;
            float vertical = EffectDistance.y * scaleFac;

            // With N original vertices, pass k shadows the block at (k-1)*N..k*N and appends its
            // copy. After eight passes the list holds 9N vertices with the originals last, drawn
            // above every shadow.
            int start = 0;
            int end = output.Count;
            ApplyShadow(output, EffectColor, start, output.Count, horizontal, vertical);

            start = end;
            end = output.Count;
            ApplyShadow(output, EffectColor, start, output.Count, horizontal, -vertical);

            start = end;
            end = output.Count;
            ApplyShadow(output, EffectColor, start, output.Count, -horizontal, vertical);

            start = end;
            end = output.Count;
            ApplyShadow(output, EffectColor, start, output.Count, -horizontal, -vertical);

            start = end;
            end = output.Count;
            ApplyShadow(output, EffectColor, start, output.Count, horizontal, 0);

            start = end;
            end = output.Count;
            ApplyShadow(output, EffectColor, start, output.Count, -horizontal, 0);

            start = end;
            end = output.Count;
            ApplyShadow(output, EffectColor, start, output.Count, 0, vertical);

            start = end;
            end = output.Count;
            ApplyShadow(output, EffectColor, start, output.Count, 0, -vertical);

            vh.Clear();
            vh.AddUIVertexTriangleStream(output);
        }

        /// <summary>
        /// Turns vertices start..end-1 into shadows in place and appends their unmodified copies to
        /// the end of the list.
        /// </summary>
        protected void ApplyShadowZeroAlloc(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
        {
            UIVertex vt;

            // Doubling the capacity covers the appended copies, because end - start never exceeds
            // the current count.
            var neededCpacity = verts.Count * 2;
            if (verts.Capacity < neededCpacity)
                verts.Capacity = neededCpacity;

            for (int i = start; i < end; ++i)
            {
                vt = verts[i];
                verts.Add(vt);

                Vector3 v = vt.position;
                v.x += x;
                v.y += y;
                vt.position = v;
                var newColor = color;
                if (useGraphicAlpha)
                    newColor.a = (byte)((newColor.a * verts[i].color.a) / 255);
                vt.color = newColor;
                // The shadow overwrites the original's slot; the original survives only as the
                // copy appended above.
                verts[i] = vt;
            }
        }

        protected void ApplyShadow(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
        {
            var neededCpacity = verts.Count * 2;
            if (verts.Capacity < neededCpacity)
                verts.Capacity = neededCpacity;
            ApplyShadowZeroAlloc(verts, color, start, end, x, y);
        }
    }
}
