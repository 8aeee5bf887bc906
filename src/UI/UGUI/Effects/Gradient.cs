/*
 * Colors a UI mesh with a UnityEngine.Gradient sampled along a chosen direction, and combines the
 * result with each vertex's existing color using a selectable mode. ModifyMesh pulls the mesh out
 * as a triangle stream into a reused list and recolors it either globally or locally. Globally,
 * the sample position comes from each vertex's place inside the whole mesh's bounds; locally,
 * every quad gets the full gradient from its corner index. The VertexHelper is then rebuilt from
 * the recolored stream, and ApplyColor is the single place where the sampled color meets the
 * vertex color.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using elbeRo.Extensions;
using elbeRo.Attributes;

namespace elbeRo.UI.UGUI.Effects
{
    [AddComponentMenu("UI/Effects/Gradient")]
    public class Gradient : BaseMeshEffect
    {
        public enum GradientMode
        {
            Add,
            Subtract,
            AdditiveBlend,
            Multiply,
            Overwrite
        }

        public enum GradientDirection
        {
            Vertical,
            Horizontal,
            Diagonal1,
            Diagonal2
        }

        [SerializeField]
        GradientMode gradientMode = GradientMode.Multiply;
        [SerializeField]
        GradientDirection direction;
        [SerializeField]
        bool flip;
        [SerializeField]
        UnityEngine.Gradient gradient = new UnityEngine.Gradient();
        [SerializeField, Obsolete, HideInNormalInspector]
        UnityEngine.Gradient horizontalGradient = new UnityEngine.Gradient();
        [SerializeField, Obsolete, HideInNormalInspector]
        UnityEngine.Gradient verticalGradient = new UnityEngine.Gradient();
        [SerializeField]
        bool global = true;

        /// <summary>
        /// Reused across rebuilds and kept out of serialization.
        /// </summary>
        [NonSerialized]
        List<UIVertex> uiVertices;

        public override void ModifyMesh(VertexHelper vh)
        {
            if (IsActive())
            {
                if (uiVertices == null)
                {
                    uiVertices = new List<UIVertex>();
                }

                uiVertices.Clear();
                vh.GetUIVertexStream(uiVertices);

                if (global)
                {
                    ApplyGlobalGradient(uiVertices);
                }
                else
                {
                    ApplyLocalGradient(uiVertices);
                }

                // The helper is cleared and refilled from the triangle stream, so afterwards it
                // holds six vertices per quad instead of four shared ones.
                vh.Clear();
                vh.AddUIVertexTriangleStream(uiVertices);
            }
        }

        void ApplyGlobalGradient(List<UIVertex> verts)
        {
            if (verts != null && verts.Count > 0)
            {
                // Bounds start from the first vertex, so the loop below only needs to widen them.
                float minY = verts[0].position.y;
                float maxY = verts[0].position.y;

                float minX = verts[0].position.x;
                float maxX = verts[0].position.x;

                for (int i = 0; i < verts.Count; i++)
                {
                    float y = verts[i].position.y;
                    float x = verts[i].position.x;

                    if (y > maxY)
                        maxY = y;
                    else if (y < minY)
                        minY = y;

                    if (x > maxX)
                        maxX = x;
                    else if (x < minX)
                        minX = x;
                }

                // Height and width turn positions into 0..1 fractions of the mesh bounds in the
                // switch below.
                float height = maxY - minY;
                float width = maxX - minX;

                int count = verts.Count;

                for (int i = 0; i < count; i++)
                {
                    UIVertex vertex = verts[i];
                    Color32 newColor = vertex.color;

                    switch (direction)
                    {
                        case GradientDirection.Vertical:
                            // Unflipped, the top edge (y at maxY) samples the gradient at 0 and
                            // the bottom edge at 1; flip reverses this.
                            newColor = gradient.Evaluate(flip ? ((vertex.position.y - minY) / height) : 1 - ((vertex.position.y - minY) / height));
                            break;
                        case GradientDirection.Horizontal:
                            // Unflipped, the left edge samples 0 and the right edge 1; flip
                            // reverses this.
                            newColor = gradient.Evaluate(flip ? 1 - ((vertex.position.x - minX) / width) : (vertex.position.x - minX) / width);
                            break;
                        case GradientDirection.Diagonal1:
                            // The sample is the mean of the vertical and horizontal fractions.
                            // Unflipped, top-left gives (0+0)/2 = 0, bottom-right gives (1+1)/2 =
                            // 1, and the other two corners give 0.5.
                            var lerpResult1 = flip ? (vertex.position.y - minY) / height : 1 - ((vertex.position.y - minY) / height);
                            var lerpResult2 = flip ? 1 - ((vertex.position.x - minX) / width) : (vertex.position.x - minX) / width;
                            newColor = gradient.Evaluate(Mathf.Lerp(lerpResult2, lerpResult1, 0.5F));
                            break;
                        case GradientDirection.Diagonal2:
                            // Here the vertical fraction is not inverted when unflipped, so
                            // bottom-left samples 0 and top-right samples 1; flipped, both
                            // fractions invert and the ends swap.
                            var lerpResult3 = flip ? 1 - ((vertex.position.y - minY) / height) : (vertex.position.y - minY) / height;
                            var lerpResult4 = flip ? 1 - ((vertex.position.x - minX) / width) : (vertex.position.x - minX) / width;
                            newColor = gradient.Evaluate(Mathf.Lerp(lerpResult4, lerpResult3, 0.5F));
                            break;
                    }

                    ApplyColor(ref vertex, newColor);
                    verts[i] = vertex;
                }
            }
        }

        /// <summary>
        /// Ignores the mesh bounds: each quad gets the whole gradient, so in text every character
        /// shows the same run of colors. Relies on the stream holding exactly six vertices per quad
        /// in the order described below.
        /// </summary>
        void ApplyLocalGradient(List<UIVertex> verts)
        {
            int count = verts.Count;
            for (int i = 0; i < count; i++)
            {
                UIVertex vertex = verts[i];
                Color32 newColor = vertex.color;
                // The stream holds each quad as the triangles 0-1-2 and 2-3-0: the quad corner of this vertex.
                int corner = i % 6 < 3 ? i % 6 : (i % 6 - 1) % 4;

                switch (direction)
                {
                    case GradientDirection.Vertical:
                        // Unflipped, corners 0 and 3 sample 1 and corners 1 and 2 sample 0.
                        newColor = (corner == 0 || corner == 3)
                            ? gradient.Evaluate(flip ? 0 : 1)
                            : gradient.Evaluate(flip ? 1 : 0);
                        break;
                    case GradientDirection.Horizontal:
                        // Unflipped, corners 0 and 1 sample 0 and corners 2 and 3 sample 1.
                        newColor = (corner == 0 || corner == 1)
                            ? gradient.Evaluate(flip ? 1 : 0)
                            : gradient.Evaluate(flip ? 0 : 1);
                        break;
                    case GradientDirection.Diagonal1:
                        // Corners 1 and 3 take the two ends of the gradient, and corners 0 and 2,
                        // on the other diagonal, take the middle value 0.5.
                        switch (corner)
                        {
                            case 1:
                                newColor = gradient.Evaluate(flip ? 1 : 0);
                                break;
                            case 0:
                            case 2:
                                newColor = gradient.Evaluate(0.5F);
                                break;
                            case 3:
                                newColor = gradient.Evaluate(flip ? 0 : 1);
                                break;
                        }
                        break;
                    case GradientDirection.Diagonal2:
                        // Same pattern along the other diagonal: corners 0 and 2 are the ends, and
                        // corners 1 and 3 take 0.5.
                        switch (corner)
                        {
                            case 0:
                                newColor = gradient.Evaluate(flip ? 1 : 0);
                                break;
                            case 1:
                            case 3:
                                newColor = gradient.Evaluate(0.5F);
                                break;
                            case 2:
                                newColor = gradient.Evaluate(flip ? 0 : 1);
                                break;
                        }
                        break;
                }

                ApplyColor(ref vertex, newColor);
                verts[i] = vertex;
            }
        }

        /// <summary>
        /// Add, Subtract, Blend and Multiply are extension methods on the vertex color.
        /// AdditiveBlend passes a weight of 0.5, and Overwrite discards the original color
        /// entirely.
        /// </summary>
        void ApplyColor(ref UIVertex v, Color32 color)
        {
            switch (gradientMode)
            {
                case GradientMode.Add:
                    v.color = v.color.Add(color);
                    break;
                case GradientMode.Subtract:
                    v.color = v.color.Subtract(color);
                    break;
                case GradientMode.AdditiveBlend:
                    v.color = v.color.Blend(color, 0.5f);
                    break;
                case GradientMode.Multiply:
                    v.color = v.color.Multiply(color);
                    break;
                case GradientMode.Overwrite:
                    v.color = color;
                    break;
            }
        }
    }
}
