/*
 * Produces screen-space motion blur: a hidden child camera renders objects on the chosen layers
 * with a velocity replacement shader into a float texture, that texture is softened by a
 * downsample-and-cone-tap blur, and the motion blur shader then smears the main image by it. Awake
 * must run before the first OnRenderImage, since it finds the shaders, builds the velocity camera
 * and tags matching renderers with SSVBMotionBlurTransform. The cone-tap material is static, so
 * every instance of the effect shares one.
 */
namespace elbeRo.Rendering.MotionBlur
{
    using elbeRo.Utilities;
    using UnityEngine;

    [AddComponentMenu("elbeRo/Rendering/MotionBlur/SSVBMotionBlurEffect")]
    public class SSVBMotionBlurEffect : MonoBehaviour
    {
        [SerializeField]
        private LayerMask MotionBlurLayers = -1;
        [SerializeField]
        private int iterations = 3;

        [SerializeField]
        private float blurSpread = 0.6f;

        [SerializeField]
        private float velocityScale = 1.0F;

        [SerializeField]
        private float maxVelocity = 10.0F;

        [SerializeField]
        private int numSamples = 8;

        /// <summary>
        /// Static and built lazily from the blurShader of whichever instance asks first, so all
        /// instances share one cone-tap material; DontSave keeps it out of the scene.
        /// </summary>
        private static Material m_Material = null;
        private Material material
        {
            get
            {
                if (m_Material == null)
                {
                    m_Material = new Material(blurShader);
                    m_Material.hideFlags = HideFlags.DontSave;
                }
                return m_Material;
            }
        }

        private Material motionBlurMaterial;
        private Camera motionVectorCamera;

        private Shader blurShader;

        private void Awake()
        {
            // Get shader
            blurShader = Shader.Find("Hidden/BlurEffectConeTap");

            Shader motionBlur = Shader.Find("Hidden/MotionBlur/SSVBMotionBlur");
            motionBlurMaterial = new Material(motionBlur);

            GameObject motionVectorRenderObject = new GameObject("MotionVectorCamera");
            motionVectorCamera = motionVectorRenderObject.AddComponent<Camera>();

            motionVectorCamera.transform.parent = base.transform;
            motionVectorCamera.transform.localPosition = Vector3.zero;
            motionVectorCamera.transform.localRotation = Quaternion.identity;

            motionVectorCamera.backgroundColor = new Color(0, 0, 0, 0);
            motionVectorCamera.renderingPath = RenderingPath.Forward;
            // The layer mask is read only here, so later edits to MotionBlurLayers change neither
            // the culling mask nor which renderers were tagged.
            motionVectorCamera.cullingMask = this.MotionBlurLayers;

            // Create shader based on render type and layer
            Shader descaledMotionVectors = Shader.Find("Hidden/MotionBlur/SSVBMotionBlurVelocity");
            motionVectorCamera.SetReplacementShader(descaledMotionVectors, "RenderType");
            // Disabled so it draws only when OnRenderImage calls Render by hand.
            motionVectorCamera.enabled = false;


            //Add transform to all rendereres
            Renderer[] objectList = (Renderer[])FindObjectsOfType(typeof(Renderer));
            // Only renderers that exist at Awake are tagged, and each gets at most one
            // SSVBMotionBlurTransform.
            foreach (Renderer rend in objectList)
            {
                if (LayerMaskUtility.ContainsLayer(this.MotionBlurLayers, rend.gameObject.layer))
                {
                    if (!rend.gameObject.GetComponent<SSVBMotionBlurTransform>())
                        rend.gameObject.AddComponent<SSVBMotionBlurTransform>();
                }
            }
        }

        void OnRenderImage(RenderTexture source, RenderTexture destination)
        {
            Camera currentCamera = GetComponent<Camera>();

            // Position and rotation already follow through parenting at local zero, so only the
            // projection settings need copying each frame.
            motionVectorCamera.fieldOfView = currentCamera.fieldOfView;
            motionVectorCamera.nearClipPlane = currentCamera.nearClipPlane;
            motionVectorCamera.farClipPlane = currentCamera.farClipPlane;

            // Float, linear and sized like the source so velocities keep sign and precision; the
            // 24 depth bits give the velocity pass a depth buffer.
            RenderTexture tex = RenderTexture.GetTemporary(source.width, source.height, 24, RenderTextureFormat.ARGBFloat, RenderTextureReadWrite.Linear);
            motionVectorCamera.targetTexture = tex;
            motionVectorCamera.Render();

            // Source and destination can be the same texture because PerformBlur works through its
            // own quarter-size buffers and writes tex only at the end.
            PerformBlur(tex, tex);

            motionBlurMaterial.SetFloat("VelocityScale", velocityScale);
            motionBlurMaterial.SetFloat("MaxVelocity", maxVelocity);
            motionBlurMaterial.SetInt("NumberOfSamples", numSamples);

            motionBlurMaterial.SetTexture("_VelocityBuffer", motionVectorCamera.targetTexture);

            Graphics.Blit(source, destination, motionBlurMaterial);

            RenderTexture.ReleaseTemporary(tex);
        }


        public void FourTapCone(RenderTexture source, RenderTexture dest, int iteration)
        {
            // The tap offset grows with each pass: with blurSpread 0.6, passes 0, 1 and 2 use 0.5,
            // 1.1 and 1.7.
            float off = 0.5f + iteration * blurSpread;
            Graphics.BlitMultiTap(source, dest, this.material, new Vector2[] {
				new Vector2(off, off),
				new Vector2(-off, off),
				new Vector2(off, -off),
				new Vector2(-off, -off)
			});
        }

        private void DownSample4x(RenderTexture source, RenderTexture dest)
        {
            float off = 1.0f;
            Graphics.BlitMultiTap(source, dest, this.material, new Vector2[] {
				new Vector2(-off, -off),
				new Vector2(-off,  off),
				new Vector2( off,  off),
				new Vector2( off, -off)
			});
        }


        private void PerformBlur(RenderTexture source, RenderTexture destination)
        {
            // Integer division, so a 1920x1080 source gives a 480x270 buffer; the buffers take the
            // source's format so velocities keep sign and precision.
            int rtW = source.width / 4;
            int rtH = source.height / 4;
            RenderTexture buffer = RenderTexture.GetTemporary(rtW, rtH, 0, source.format, RenderTextureReadWrite.Linear);

            DownSample4x(source, buffer);

            // Ping-pongs between temporaries and releases each input once it has been read; with
            // iterations at 0 the result is just the downsampled copy scaled back up.
            for (int i = 0; i < iterations; i++)
            {
                RenderTexture buffer2 = RenderTexture.GetTemporary(rtW, rtH, 0, source.format, RenderTextureReadWrite.Linear);
                FourTapCone(buffer, buffer2, i);
                RenderTexture.ReleaseTemporary(buffer);
                buffer = buffer2;
            }

            Graphics.Blit(buffer, destination);
            RenderTexture.ReleaseTemporary(buffer);
        }
    }
}
