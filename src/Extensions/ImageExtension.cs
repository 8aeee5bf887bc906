/*
 * Sizes UI Images to their sprites. MakePixelPerfect sets the native size, and with keepScale it
 * resizes to the sprite rect rounded up to even pixels. ApplyRatio keeps the current height and
 * sets the width from the sprite's aspect ratio. ApplySprite assigns a sprite and then runs either
 * or both of these.
 */
using UnityEngine;
using UnityEngine.UI;

namespace elbeRo.Extensions
{
    public static class ImageExtension
    {
        /// <summary>
        /// This function which sets make its size to pixel perfect and exist sometime for
        /// unwanted results even if sizeDelta is set to (0f, 0f) for the visibal result
        /// Original Unity Framework - No Dependances
        /// </summary>        
        public static void MakePixelPerfect(this Image image, bool keepScale = false)
        {
            image.SetNativeSize();
            
            if (!keepScale)
            {
                image.SetNativeSize();
            }
            else
            {
                // Original from the unity
                Sprite sprite = image.sprite;
                
                // Without a sprite or a texture, the size set by SetNativeSize is left as it is.
                if (sprite == null) return;

                Texture t = image.mainTexture;

                if (t == null) return;

                // A Sliced or Tiled image whose sprite has a border keeps the native size.
                if (image.type == Image.Type.Simple || image.type == Image.Type.Filled || sprite.border.sqrMagnitude == 0f)
                {
                    if (t != null)
                    {
                        int w = Mathf.RoundToInt(sprite.rect.width);
                        int h = Mathf.RoundToInt(sprite.rect.height);

                        // Fit to a multiple of two so the texture don't get filtered on odd pixel boundaries.
                        if ((w & 1) == 1) ++w;
                        if ((h & 1) == 1) ++h;

                        // Example: a 101 x 50 sprite rect becomes a 102 x 50 size.
                        image.rectTransform.sizeDelta = new Vector2(w, h);
                    }
                }   
            }
        }

        public static void ApplyRatio(this Image image)
        {
            // Original from the unity
            Sprite sprite = image.sprite;
            
            // Returns without any change when there is no sprite or texture.
            if (sprite == null)
                return;

            Texture t = image.mainTexture;

            if (t == null)
                return;

            if (image.type == Image.Type.Simple || image.type == Image.Type.Filled || sprite.border.sqrMagnitude == 0f)
            {
                if (t != null)
                {
                    int w = Mathf.RoundToInt(sprite.rect.width);
                    int h = Mathf.RoundToInt(sprite.rect.height);

                    // Fit to a multiple of two so the texture don't get filtered on odd pixel boundaries.
                    if ((w & 1) == 1) ++w;
                    if ((h & 1) == 1) ++h;

                    var ratio = w / (float) h;
                    // Example: a 101 x 50 rect rounds to 102 x 50, a ratio of 2.04; a current
                    // height of 40 gives floor(81.6) = 81.
                    var newWidth = Mathf.FloorToInt(image.rectTransform.sizeDelta.y * ratio);

                    // The computed value becomes the width, and the current height is kept.
                    image.rectTransform.sizeDelta = new Vector2(newWidth, image.rectTransform.sizeDelta.y);
                }
            }
        }

        public static void ApplySprite(this Image image, Sprite sprite, bool makePixelPerfect = true, bool keepRatio = false)
        {
            image.sprite = sprite;

            if (makePixelPerfect)
            {
                // Runs the keepScale path, so the image takes the even-rounded sprite size before
                // any ratio adjustment.
                image.MakePixelPerfect(true);
            }

            if (keepRatio)
            {
                image.ApplyRatio();
            }
        }
    }
}
