// Part of the plain stand-in for Unity's engine API: the sprite an Image shows and its native size.
namespace UnityEngine.UI
{
    public partial class Image
    {
        public enum Type
        {
            Simple,
            Sliced,
            Tiled,
            Filled
        }

        public Sprite sprite { get; set; }

        public Type type { get; set; }

        public override Texture mainTexture => sprite ? sprite.texture : null;

        // The sprite's size in pixels (100 pixels per unit on a reference of 100).
        public override void SetNativeSize()
        {
            if (!sprite) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = sprite.rect.size;
        }
    }
}
