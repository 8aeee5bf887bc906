#region Imports

using System.Collections.Generic;
using elbeRo.Extensions;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace elbeRo.UI.UGUI.Effects
{
    /// <summary>
    /// Effect that enables colorization of objects.
    /// </summary>
    [AddComponentMenu("elbeRo/UI/UGUI/Effects/Effect: Color Effect")]
    public class ColorEffect : BaseMeshEffect
    {
        #region Enums, constants and fields

        /// <summary>
        /// Available blending modes.
        /// </summary>
        public enum Mode
        {
            Add,
            Subtract,
            AdditiveBlend,
            Multiply,
            Overwrite
        }

        [SerializeField][HideInInspector]
        private bool ignoreParent = true;

        [SerializeField]
        private Color32 color = new Color32(0xFF, 0xFF, 0xFF, 0xFF);

        [SerializeField]
        private Mode mode = Mode.Multiply;

        private ColorEffect parentEffect;

        private bool parentDirty = true;

        private List<UIVertex> uiVertices;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the shade color. There is no need to cache this.
        /// </summary>
        /// <value>The shade color. tint color * parent * parent * parent * ...</value>
        public Color32 Color
        {
            get
            {
                if (!this.ignoreParent && this.ParentEffect && this.ParentEffect.enabled)
                {
                    return this.ShadeColor(this.ParentEffect.Color, this.color, this.ParentEffect.mode);
                }

                return this.color;
            }
        }

        /// <summary>
        /// Gets the parent effect (null if there are no parents).
        /// </summary>
        /// <value>The parent effect.</value>
        protected ColorEffect ParentEffect
        {
            get
            {
                if (this.parentDirty)
                {
                    this.parentDirty = false;
                    this.parentEffect = this.transform.parent
                        ? this.transform.parent.GetComponentInParent<ColorEffect>()
                        : null;
                }

                return this.parentEffect;
            }
        }

        #endregion

        #region Public methods

        protected override void OnTransformParentChanged()
        {
            this.parentDirty = true;
            base.OnTransformParentChanged();
        }

        /// <summary>
        /// Sets the effect to update itself on the next edit.
        /// </summary>
        public void SetDirty()
        {
            this.parentDirty = true;
        }

        /// <summary>
        /// Applies the color effect.
        /// </summary>
        /// <param name="vh">Vertex helper.</param>
        public override void ModifyMesh(VertexHelper vh)
        {
            if (!this.IsActive())
            {
                return;
            }

            if (this.IsActive())
            {
                if (this.uiVertices == null)
                {
                    this.uiVertices = new List<UIVertex>();
                }

                this.uiVertices.Clear();
                vh.GetUIVertexStream(this.uiVertices);

                this.ApplyColorEffect();
                vh.Clear();
                vh.AddUIVertexTriangleStream(this.uiVertices);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Enforces the effect on the current ui batch.
        /// </summary>
        private void ApplyColorEffect()
        {
            var color = this.Color;
            for (var i = 0; i < this.uiVertices.Count; i++)
            {
                var vertex = this.uiVertices[i];
                this.ApplyColor(ref vertex, color);
                this.uiVertices[i] = vertex;
            }
        }

        /// <summary>
        /// Applies shade to single vertex.
        /// </summary>
        /// <param name="vertex">Vertex to be processed.</param>
        /// <param name="color">Color to be applied.</param>
        private void ApplyColor(ref UIVertex vertex, Color32 color)
        {
            vertex.color = this.ShadeColor(vertex.color, color, this.mode);
        }

        /// <summary>
        /// Shades the color.
        /// </summary>
        /// <returns>The color.</returns>
        /// <param name="colorA">Color a.</param>
        /// <param name="colorB">Color b.</param>
        /// <param name="mode">Mode.</param>
        private Color32 ShadeColor(Color32 colorA, Color32 colorB, Mode mode)
        {
            switch (mode)
            {
                case Mode.Add:
                    return colorA.Add(colorB);
                case Mode.Subtract:
                    return colorA.Subtract(colorB, false);
                case Mode.AdditiveBlend:
                    return colorA.Blend(colorB, 0.5f);
                case Mode.Multiply:
                    return colorA.Multiply(colorB);
                case Mode.Overwrite:
                    return colorB;
                default:
                    return colorB;
            }
        }

        #endregion
    }
}
