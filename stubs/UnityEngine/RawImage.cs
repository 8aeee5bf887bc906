// Part of the plain stand-in for Unity's engine API: RawImage, a UI Graphic showing a texture.
namespace UnityEngine.UI
{
    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }

        public override Texture mainTexture => texture;

        public override void SetNativeSize()
        {
            if (!texture) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = new Vector2(texture.width, texture.height);
        }
    }
}
