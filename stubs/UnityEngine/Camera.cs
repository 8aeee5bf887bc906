// Part of the plain stand-in for Unity's engine API: Camera (its settings, point conversions from its transform and
// projection, and Render, which lets scripts take part as Unity does: OnWillRenderObject, the command buffers, then
// OnRenderImage).
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public partial class Camera : Behaviour
    {
        static Camera s_Current;

        readonly Dictionary<CameraEvent, List<CommandBuffer>> m_CommandBuffers = new Dictionary<CameraEvent, List<CommandBuffer>>();

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public int eventMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);
        public RenderingPath renderingPath { get; set; } = RenderingPath.UsePlayerSettings;
        public DepthTextureMode depthTextureMode { get; set; }
        public RenderTexture targetTexture { get; set; }
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        internal Shader m_ReplacementShader;
        internal string m_ReplacementTag;

        // The first enabled camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (Camera camera in allCameras)
                {
                    if (camera.CompareTag("MainCamera")) return camera;
                }
                return null;
            }
        }

        // The camera rendering now (while Render runs), else null.
        public static Camera current => s_Current;

        public static Camera[] allCameras
        {
            get
            {
                List<Camera> result = new List<Camera>();
                foreach (Camera camera in FindObjectsOfType<Camera>())
                {
                    if (camera.enabled) result.Add(camera);
                }
                return result.ToArray();
            }
        }

        // The viewport rect in pixels of the target texture, or else of the screen.
        public Rect pixelRect
        {
            get
            {
                float width = targetTexture ? targetTexture.width : Screen.width;
                float height = targetTexture ? targetTexture.height : Screen.height;
                return new Rect(rect.x * width, rect.y * height, rect.width * width, rect.height * height);
            }
        }

        public int pixelWidth => (int)pixelRect.width;
        public int pixelHeight => (int)pixelRect.height;
        public float aspect => pixelRect.width / pixelRect.height;

        // --- Point conversions: viewport (0..1, z = distance along forward), screen (pixels), world ---

        float HalfHeightAt(float distance) => distance * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = transform.InverseTransformPoint(position);
            float halfHeight = HalfHeightAt(local.z);
            return new Vector3(0.5f + 0.5f * local.x / (halfHeight * aspect), 0.5f + 0.5f * local.y / halfHeight, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfHeight = HalfHeightAt(position.z);
            return transform.TransformPoint(new Vector3((position.x * 2f - 1f) * halfHeight * aspect, (position.y * 2f - 1f) * halfHeight, position.z));
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect pixels = pixelRect;
            return new Vector3(pixels.x + position.x * pixels.width, pixels.y + position.y * pixels.height, position.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect pixels = pixelRect;
            return new Vector3((position.x - pixels.x) / pixels.width, (position.y - pixels.y) / pixels.height, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position) => ViewportToScreenPoint(WorldToViewportPoint(position));
        public Vector3 ScreenToWorldPoint(Vector3 position) => ViewportToWorldPoint(ScreenToViewportPoint(position));

        // A ray from the near plane through the point, away from the camera.
        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 origin = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(origin, origin - transform.position);
        }

        public Ray ScreenPointToRay(Vector3 position) => ViewportPointToRay(ScreenToViewportPoint(position));

        // --- Rendering ---

        public void SetReplacementShader(Shader shader, string replacementTag)
        {
            m_ReplacementShader = shader;
            m_ReplacementTag = replacementTag;
        }

        public void AddCommandBuffer(CameraEvent evt, CommandBuffer buffer)
        {
            if (!m_CommandBuffers.TryGetValue(evt, out List<CommandBuffer> list)) m_CommandBuffers[evt] = list = new List<CommandBuffer>();
            list.Add(buffer);
        }

        public void RemoveCommandBuffer(CameraEvent evt, CommandBuffer buffer)
        {
            if (m_CommandBuffers.TryGetValue(evt, out List<CommandBuffer> list)) list.Remove(buffer);
        }

        public CommandBuffer[] GetCommandBuffers(CameraEvent evt)
        {
            return m_CommandBuffers.TryGetValue(evt, out List<CommandBuffer> list) ? list.ToArray() : new CommandBuffer[0];
        }

        // Calls OnWillRenderObject on the scripts of the renderers this camera sees (by layer), then passes the
        // image through the OnRenderImage(source, destination) of this camera's enabled scripts in order.
        public void Render()
        {
            Camera previous = s_Current;
            s_Current = this;
            try
            {
                foreach (Renderer renderer in FindObjectsOfType<Renderer>())
                {
                    // Renderers are picked by the culling mask alone, with no check that they lie
                    // in the camera's view, whereas Unity calls OnWillRenderObject only for
                    // objects visible to the camera.
                    if (renderer.enabled && (cullingMask & (1 << renderer.gameObject.layer)) != 0)
                    {
                        foreach (MonoBehaviour script in renderer.GetComponents<MonoBehaviour>())
                        {
                            if (script.isActiveAndEnabled) Messages.Send(script, "OnWillRenderObject");
                        }
                    }
                }

                // Every added buffer runs here, event by event in the enum's order and before any
                // OnRenderImage, whatever its event, while Unity runs each buffer at its own point
                // in the frame, some of them after the image effects.
                foreach (CameraEvent evt in System.Enum.GetValues(typeof(CameraEvent)))
                {
                    foreach (CommandBuffer buffer in GetCommandBuffers(evt)) buffer.Execute(this);
                }

                List<MonoBehaviour> effects = new List<MonoBehaviour>();
                foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
                {
                    if (script.isActiveAndEnabled && Messages.FindAll(script.GetType(), "OnRenderImage").Length > 0) effects.Add(script);
                }
                // No scene is drawn into this texture before the first effect receives it, while
                // Unity first renders the camera's view into the source.
                RenderTexture source = RenderTexture.GetTemporary(pixelWidth, pixelHeight, 24);
                for (int i = 0; i < effects.Count; i++)
                {
                    RenderTexture destination = i == effects.Count - 1 ? targetTexture : RenderTexture.GetTemporary(pixelWidth, pixelHeight, 24);
                    Messages.Call(effects[i], Messages.FindAll(effects[i].GetType(), "OnRenderImage")[0], new object[] { source, destination });
                    RenderTexture.ReleaseTemporary(source);
                    source = destination;
                }
                if (effects.Count == 0) RenderTexture.ReleaseTemporary(source);
            }
            finally
            {
                s_Current = previous;
            }
        }

        /// <summary>
        /// Draws nothing: the stub only reports whether the texture is a cube map, while Unity
        /// renders the scene into its six faces and returns false when that fails.
        /// </summary>
        public bool RenderToCubemap(RenderTexture cubemap)
        {
            return cubemap && cubemap.isCubemap;
        }
    }
}
