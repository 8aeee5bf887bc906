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

        // Fills the mesh the graphic draws; the stand-in draws nothing of its own.
        protected virtual void OnPopulateMesh(VertexHelper vh) { }
    }
}
