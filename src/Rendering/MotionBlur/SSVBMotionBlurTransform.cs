/*
 * Put by SSVBMotionBlurEffect on the renderers of its layers: when the object is rendered, it hands the velocity
 * shader its object-to-world matrix of the previous frame (as _PrevModelMatrix on the renderer's material), so the
 * shader can tell how far each point moved since then.
 */
namespace elbeRo.Rendering.MotionBlur
{
    using UnityEngine;

    [AddComponentMenu("elbeRo/Rendering/MotionBlur/SSVBMotionBlurTransform")]
    public class SSVBMotionBlurTransform : MonoBehaviour
    {
        private Renderer cachedRenderer;
        private Matrix4x4 previousMatrix;
        private Matrix4x4 currentMatrix;
        private int renderedFrame = -1;

        private void Awake()
        {
            this.cachedRenderer = GetComponent<Renderer>();
            this.currentMatrix = this.transform.localToWorldMatrix;
        }

        private void OnWillRenderObject()
        {
            // The matrices move on once per frame, however many cameras render the object.
            if (Time.frameCount != this.renderedFrame)
            {
                this.renderedFrame = Time.frameCount;
                this.previousMatrix = this.currentMatrix;
                this.currentMatrix = this.transform.localToWorldMatrix;
            }
            this.cachedRenderer.material.SetMatrix("_PrevModelMatrix", this.previousMatrix);
        }
    }
}
