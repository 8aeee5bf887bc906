/*
 * Copies each rendered frame through a temporary texture of half width and height, losing detail
 * when it is scaled back up.
 */
using UnityEngine;

namespace elbeRo.Rendering {
	[AddComponentMenu("elbeRo/Rendering/BlurImage")]
	public class BlurImageEffect : MonoBehaviour {
		void OnRenderImage(RenderTexture source, RenderTexture dest) {
			var rtW = source.width/2;
			var rtH = source.height/2;
			RenderTexture buffer = RenderTexture.GetTemporary(rtW, rtH, 0);
			Graphics.Blit(source, buffer);
			Graphics.Blit(buffer, dest);
			// Returns the pooled texture each frame.
			RenderTexture.ReleaseTemporary(buffer);
		}
	}
}
