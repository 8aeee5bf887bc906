/*
 * Pixelates the image by shrinking it into a smaller temporary buffer and stretching it back with
 * point filtering, so each low-res pixel becomes a solid block.
 */
namespace elbeRo.Rendering
{
    using UnityEngine;

    [AddComponentMenu("elbeRo/Rendering/PixelationImageEffect")]
    public class PixelationImageEffect : MonoBehaviour
    {
        [SerializeField]
        private int strength = 1;

        private void OnRenderImage(RenderTexture source, RenderTexture dest)
        {
            // strength must be positive because it divides the size; at 4, a 1920x1080 source
            // becomes 480x270.
            RenderTexture buffer = RenderTexture.GetTemporary(source.width / strength, source.height / strength);
            buffer.filterMode = FilterMode.Point;
            Graphics.Blit(source, buffer);
            Graphics.Blit(buffer, dest);
            RenderTexture.ReleaseTemporary(buffer);
        }
    }
}
