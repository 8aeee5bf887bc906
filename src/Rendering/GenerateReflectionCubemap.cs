using UnityEngine;
using elbeRo.General;

namespace elbeRo.Rendering
{
    [AddComponentMenu("elbeRo/Rendering/GenerateReflectionCubemap")]
    public class GenerateReflectionCubemap : CachedMonoBehaviour
    {
        [SerializeField]
        private bool useRealtimeReflection = false;
        [SerializeField]
        private Texture staticCubemap;
        [SerializeField]
        private Renderer[] renderers;

        [SerializeField]
        private int textureSize = 128;

        [SerializeField]
        private CameraClearFlags clearFlags;
        [SerializeField]
        private Color clearColor;
        [SerializeField]
        private Material skyBox;
        [SerializeField]
        private bool runOnlyOnce;
        [SerializeField]
        private Transform target;
        [SerializeField]
        private RenderingPath renderingPath;

        private bool useMipmaps = true;
        [SerializeField]
        private LayerMask mask = -1;

        [SerializeField]
        private float nearClipPlane = 0.1f;
        [SerializeField]
        private float farClipPlane = 1000f;

        private Camera cubemapCamera;

        //We have to store the RenderTexture we make at runtime also
        private RenderTexture renderTexture;
        private int currentTextureSize;

        public Camera CubeMapCamera
        {
            get
            {
                return cubemapCamera;
            }
        }

        protected void Start()
        {
            foreach (Renderer r in renderers)
            {
                r.material.SetTexture("_Cube", staticCubemap);
            }

            if (runOnlyOnce)
            {
                UpdateReflection();
            }
        }

        void OnEnable()
        {
            //Show the reflection again that OnDisable swapped for the static cubemap
            if (renderTexture)
            {
                foreach (Renderer r in renderers)
                {
                    r.material.SetTexture("_Cube", renderTexture);
                }
            }
        }

        void OnDisable()
        {
            foreach (Renderer r in renderers)
            {
                if (r)
                {
                    r.material.SetTexture("_Cube", staticCubemap);
                }
            }
        }

        void OnDestroy()
        {
            if (renderTexture)
            {
                Destroy(renderTexture);
            }
        }

        void Update()
        {
            if (GameQualitySettings.realtimeReflection && useRealtimeReflection && !runOnlyOnce)
            {
                UpdateReflection();
            }
        }

        public void UpdateReflection()
        {
            //We can't use this script without RenderTextures
            if (!SystemInfo.supportsRenderTextures)
            {
                return;
            }

            int desiredTextureSize = textureSize <= 0 ?
                GameQualitySettings.realtimeReflectionQuality : textureSize;

            if (renderTexture && desiredTextureSize != currentTextureSize)
            {
                Destroy(renderTexture);
                renderTexture = null;
            }

            //We use a RenderTexture to store the reflection which is updated in Update
            if (!renderTexture)
            {
                currentTextureSize = desiredTextureSize;
                renderTexture = new RenderTexture(currentTextureSize, currentTextureSize, 16);
                renderTexture.isPowerOfTwo = true;
                //The RenderTexture has to support cube mapping for this effect
                renderTexture.isCubemap = true;
                //We'll have it generate MIPMaps for the smoothest reflections
                renderTexture.useMipMap = useMipmaps;
                renderTexture.filterMode = FilterMode.Trilinear;
                renderTexture.anisoLevel = 9;
                renderTexture.Create();

                //This function will replace all textures selected in the inspector with the reflection texture
                foreach (Renderer r in renderers)
                {
                    r.material.SetTexture("_Cube", renderTexture);
                }
            }

            //Create the camera if it doesn't exist yet
            if (!cubemapCamera)
            {
                //Instantiate the camera e.g. create a new GameObject which has one attached
                GameObject go = new GameObject("CubemapCamera", typeof(Camera));

                //We have to initialize the camera
                //Add it in the same position and rotation as the reflection source
                //And make it a child of the source
                go.transform.parent = target ? target : transform;
                go.transform.position = go.transform.parent.position;
                go.transform.rotation = go.transform.parent.rotation;

                //Get the camera
                cubemapCamera = go.GetComponent<Camera>();

                cubemapCamera.nearClipPlane = nearClipPlane;
                cubemapCamera.farClipPlane = farClipPlane;

                //Disable it, we only render to a cubemap when requested
                cubemapCamera.enabled = false;

                //Insert the settings we got from the inspector
                cubemapCamera.cullingMask = mask;
                cubemapCamera.clearFlags = clearFlags;
                cubemapCamera.backgroundColor = clearColor;
                cubemapCamera.renderingPath = renderingPath;

                if (clearFlags == CameraClearFlags.Skybox)
                {
                    Skybox sky = go.AddComponent<Skybox>();
                    sky.material = skyBox;
                }
            }

            //Render all six faces from inside the camera position
            cubemapCamera.RenderToCubemap(renderTexture);
        }
    }
}
