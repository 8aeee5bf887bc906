using UnityEngine;
using UnityEngine.UI;

namespace elbeRo.Extensions
{
    public static class RawImageExtension
    {
        /// <summary>
        /// Make image's size most close to pixel perfect
        /// </summary>
        /// <param name="image">RawImage component</param>
        /// <param name="keepScale">Set TRUE if you don't want to re-position the image</param>
        public static void MakePixelPerfect(this RawImage image, bool keepScale = false)
        {
            image.SetNativeSize();
            if (keepScale)
            {
                Texture mainTexture = image.mainTexture;
                if (mainTexture != null)
                {
                    int width = Mathf.RoundToInt(mainTexture.width);
                    int height = Mathf.RoundToInt(mainTexture.height);

                    // Remove odd width and height and set new value to component:
                    if ((width & 1) == 1)
                        width++;

                    if ((height & 1) == 1)
                        height++;

                    image.rectTransform.sizeDelta = new Vector2(width, height);
                }
            }
            else
                image.SetNativeSize();
        }

        /// <summary>
        /// Recaculate RawImage's size base on texture's ratio
        /// </summary>
        public static void ApplyRatio(this RawImage image)
        {
            Texture texture = image.texture;
            if (texture != null)
            {
                int width = Mathf.RoundToInt(texture.width);
                int height = Mathf.RoundToInt(texture.height);

                // Remove odd width and height
                if ((width & 1) == 1)
                    width++;

                if ((height & 1) == 1)
                    height++;

                float ratio = (float)width / height;

                int newWidth = Mathf.FloorToInt(image.rectTransform.sizeDelta.y * ratio);
                image.rectTransform.sizeDelta = new Vector2(newWidth, image.rectTransform.sizeDelta.y);
            }
        }

        /// <summary>
        /// Apply a texture and setup image's size
        /// </summary>
        /// <param name="image">RawImage component</param>
        /// <param name="texture">Image to apply</param>
        /// <param name="makePixelPerfect">Set to make image's size perfect closed to texture</param>
        /// <param name="keepRatio">Keep image's width recalculated by its ratio</param>
        public static void ApplyTexture(this RawImage image, Texture2D texture, bool makePixelPerfect = true, bool keepRatio = false)
        {
            image.texture = texture;
            if (makePixelPerfect)
                image.MakePixelPerfect(true);

            if (keepRatio)
                image.ApplyRatio();
        }
    }
}
