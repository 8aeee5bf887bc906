/*
 * Gives each camera that draws this object a command buffer that copies the current render target
 * into a temporary screen-size texture and publishes it as a global texture for refractive shaders
 * to sample. OnWillRenderObject adds at most one buffer per camera and records it in the cameras
 * dictionary. Cleanup removes them all, and it runs on enable, on disable and whenever the object
 * is found inactive. ExecuteInEditMode gives editor cameras buffers too.
 */
namespace elbeRo.Rendering
{
    using System.Collections.Generic;

    using UnityEngine;
    using UnityEngine.Rendering;

    using elbeRo.General;
    using elbeRo;

    [AddComponentMenu("elbeRo/Rendering/Refraction")]
    [ExecuteInEditMode]
    public class Refraction : CachedMonoBehaviour
    {
        #region Public Enums
        public enum Quality
        {
            Low,
            Medium,
            High,
            Ultra
        }
        #endregion

        #region Private Fields
        [SerializeField]
        private Shader shader;
        private Material material;

        [SerializeField]
        private Quality quality = Quality.Medium;

        [SerializeField]
        private CameraEvent cameraEvent = CameraEvent.AfterSkybox;

        [SerializeField]
        private string samplerName = "_GrabTexture";
        [SerializeField]
        private BuiltinRenderTextureType target = BuiltinRenderTextureType.CurrentActive;

        /// <summary>
        /// Tracks which cameras carry a buffer, so Cleanup can remove exactly those under the same
        /// camera event.
        /// </summary>
        private Dictionary<Camera, CommandBuffer> cameras = new Dictionary<Camera, CommandBuffer>();
        #endregion

        #region Protected Methods
        protected override void OnEnable()
        {
            base.OnEnable();

            // Without render texture support, the component turns itself off instead of adding
            // buffers.
            if (!SystemInfo.supportsRenderTextures)
            {
                this.enabled = false;
                return;
            }

            // Clears buffers left from a previous enable, so each camera gets a fresh one on its
            // next render.
            Cleanup();
        }
        #endregion


        #region Public Methods

        public void OnDisable()
        {
            Cleanup();
        }

        public void OnWillRenderObject()
        {
            var act = this.gameObject.activeInHierarchy && this.enabled;
            if (!act)
            {
                Cleanup();
                return;
            }

            Camera cam = Camera.current;
            if (!cam)
            {
                return;
            }

            CommandBuffer buf = null;
            // Did we already add the command buffer on this camera?
            // Nothing to do then.
            if (cameras.ContainsKey(cam))
            {
                return;
            }

            buf = new CommandBuffer();
            buf.name = "Grab screen";
            cameras[cam] = buf;

            // copy screen into temporary RT
            if (!material && shader)
            {
                // Built once and only if a shader is assigned; HideAndDontSave keeps it out of the
                // hierarchy and the saved scene.
                material = new Material(shader);
                material.hideFlags = HideFlags.HideAndDontSave;
            }
            int tid = Shader.PropertyToID("_ScreenCopyTexture");
            // Width and height of -1 mean the camera's pixel size, and no depth bits are needed
            // for a color copy.
            buf.GetTemporaryRT(tid, -1, -1, 0, FilterMode.Bilinear);
            if (material && shader)
            {
                buf.Blit(target, tid, material);
            }
            else
            {
                buf.Blit(target, tid);
            }
            // Shaders read the copy under samplerName, which is _GrabTexture by default.
            buf.SetGlobalTexture(this.samplerName, tid);

            cam.AddCommandBuffer(this.cameraEvent, buf);
        }
        #endregion

        #region Private Methods
        private void Cleanup()
        {
            foreach (var cam in cameras)
            {
                // Destroyed cameras compare as false and are skipped, but the dictionary is still
                // cleared.
                if (cam.Key)
                    cam.Key.RemoveCommandBuffer(this.cameraEvent, cam.Value);
            }

            cameras.Clear();
        }
        #endregion
    }
}
