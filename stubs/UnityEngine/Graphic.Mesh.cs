// Part of the plain stand-in for Unity's engine API: Graphic's rect, material, texture and mesh (what it would draw).

namespace UnityEngine.UI
{
    public abstract partial class Graphic
    {
        public RectTransform rectTransform => transform as RectTransform;

        public virtual Material material { get; set; }

        public virtual Texture mainTexture => null;

        // Marks the mesh for a rebuild before the canvas is drawn; nothing is drawn here.
        public virtual void SetVerticesDirty() { }

        public virtual void SetNativeSize() { }

        // A quad over the rect in the graphic's colour.
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = rectTransform ? rectTransform.rect : default(Rect);
            vh.Clear();
            UIVertex[] quad = new UIVertex[4];
            Vector2[] corners = { r.min, new Vector2(r.xMin, r.yMax), r.max, new Vector2(r.xMax, r.yMin) };
            for (int i = 0; i < 4; i++)
            {
                quad[i].position = corners[i];
                quad[i].color = color;
            }
            vh.AddUIVertexQuad(quad);
        }
    }
}
