/*
 * Bends a UI mesh, typically text, along an AnimationCurve by moving vertices up or down according
 * to their horizontal position. In the default mode each vertex is placed by its own x relative to
 * the RectTransform's rect. With alignAlongCurve, TransformVertex also rotates the vertex to
 * follow the curve's slope. In local mode the bounds come from the mesh itself, and each
 * four-vertex quad moves as one block. The cached RectTransform must be set in Awake or OnEnable
 * before ModifyMesh runs in the default mode.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace elbeRo.UI.UGUI.Effects
{

    [AddComponentMenu("elbeRo/UI/UGUI/Effects/Curved Text")]
    public class CurvedText : BaseMeshEffect
    {
        /// <summary>
        /// Sampled over 0..1 of the width; its value times multiplier is the vertical offset in
        /// local units.
        /// </summary>
        [SerializeField]
        private AnimationCurve curve = AnimationCurve.Linear(0, 0, 1, 10);

        [SerializeField]
        private float multiplier = 1;

        [SerializeField]
        private bool alignAlongCurve = true;

        /// <summary>
        /// Chooses per-quad shifting against the mesh's own bounds instead of per-vertex shifting
        /// against the rect.
        /// </summary>
        [SerializeField]
        private bool local = false;

        private RectTransform cachedRectTransform;
        /// <summary>
        /// Reused between rebuilds in local mode so the vertex stream is not reallocated each time.
        /// </summary>
        private List<UIVertex> vertices;

        protected override void Awake()
        {
            base.Awake();
            cachedRectTransform = GetComponent<RectTransform>();
            OnRectTransformDimensionsChange();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            cachedRectTransform = GetComponent<RectTransform>();
            OnRectTransformDimensionsChange();
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            int count = vh.currentVertCount;
            if (!IsActive() || count == 0)
                return;

            if (!local)
            {
                for (int i = 0; i < vh.currentVertCount; i++)
                {
                    UIVertex vertex = new UIVertex();
                    vh.PopulateUIVertex(ref vertex, i);
                    if (alignAlongCurve)
                    {
                        vertex.position = TransformVertex(vertex.position, cachedRectTransform, curve);
                    }
                    else
                    {
                        Rect r = cachedRectTransform.rect;
                        // Normalizes x against the rect: with xMin -100 and width 200, a vertex at
                        // x 0 samples the curve at 0.5. The default linear curve gives 5 there,
                        // which with multiplier 1 lifts the vertex by 5.
                        float curveResult = curve.Evaluate((vertex.position.x - r.xMin) / r.width) * multiplier;
                        vertex.position = Matrix4x4.TRS(new Vector3(0, curveResult, 0), Quaternion.identity, Vector3.one).MultiplyPoint3x4(vertex.position);
                    }

                    vh.SetUIVertex(vertex, i);
                }
            }
            else
            {
                if (vertices == null)
                    vertices = new List<UIVertex>();

                vertices.Clear();

                // The stream lists triangles, so shared corners repeat, which does not change the
                // bounds found below.
                vh.GetUIVertexStream(vertices);

                // Index 0 exists because ModifyMesh returned early for an empty mesh.
                float minY = vertices[0].position.y;
                float maxY = vertices[0].position.y;

                float minX = vertices[0].position.x;
                float maxX = vertices[0].position.x;

                for (int i = 1; i < vertices.Count; i++)
                {
                    float y = vertices[i].position.y;
                    float x = vertices[i].position.x;

                    if (y > maxY)
                        maxY = y;
                    else if (y < minY)
                        minY = y;
                    if (x > maxX)
                        maxX = x;
                    else if (x < minX)
                        minX = x;
                }

                float height = maxY - minY;
                float width = maxX - minX;

                // Steps one quad at a time, assuming four vertices per quad. The curve is sampled
                // at the quad's first vertex, so the whole character moves down by the same amount
                // and keeps its shape; this mode subtracts the offset, while the default mode adds
                // it.
                for (int i = 0; i < vh.currentVertCount; i += 4)
                {
                    UIVertex vertex = new UIVertex();
                    vh.PopulateUIVertex(ref vertex, i);
                    float curveResult = curve.Evaluate((vertex.position.x - minX) / width) * multiplier;

                    for (int j = 0; j < 4; j++)
                    {
                        vh.PopulateUIVertex(ref vertex, i + j);

                        vertex.position.y -= curveResult;

                        vh.SetUIVertex(vertex, i + j);

                    }
                }
            }
        }

        /// <summary>
        /// Lifts the point by the curve value and turns it to the curve's slope; in the TRS matrix
        /// the rotation is about the local origin, and the translation is added afterwards.
        /// </summary>
        private Vector3 TransformVertex(Vector3 position, RectTransform rectTransform, AnimationCurve curve)
        {
            Rect r = rectTransform.rect;
            float dx = (position.x - r.xMin) / r.width;
            // A second sample 0.01 further along the curve gives a finite-difference estimate of
            // the slope.
            float dx2 = dx + 0.01f;

            float curveResult = curve.Evaluate(dx) * multiplier;
            float resultCurve2 = curve.Evaluate(dx2) * multiplier;

            // Both samples are converted back to local units so the direction reflects the real
            // width against the real offset.
            Vector3 derivate = new Vector3(dx2 * r.width, resultCurve2) - new Vector3(dx * r.width, curveResult);
            derivate.Normalize();

            Vector3 cross = Vector3.Cross(Vector3.right, derivate);
            float angle = Vector3.Angle(Vector3.right, derivate);
            // Vector3.Angle is unsigned (0 to 180); the sign of the cross product's z tells an
            // upward slope from a downward one, so a downward slope of 30 degrees becomes 330.
            angle = cross.z > 0 ? angle : 360 - angle;

            Quaternion rotation = Quaternion.Euler(0, 0, angle);

            return Matrix4x4.TRS(new Vector3(0, curveResult, 0), rotation, Vector3.one).MultiplyPoint3x4(position);
        }
    }
}
