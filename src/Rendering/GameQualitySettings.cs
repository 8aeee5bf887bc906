/*
 * Chooses and applies a rendering quality tier. On Awake it snapshots the scene ambient light and
 * the engine quality values into public statics, maps the engine's current level to a set of
 * effect flags, configures the listed cameras and lights, then estimates device fill rate to pick
 * a level. The chosen level flows through UpdateAllSettings, which either switches the engine
 * level (re-deriving flags and re-reading engine values) or pushes edited statics back into
 * QualitySettings, then reapplies camera and light settings. The statics are shared by all
 * instances and read by other components, such as the reflection cubemap generator.
 */
using UnityEngine;
using elbeRo.General;

namespace elbeRo.Rendering
{
    [AddComponentMenu("elbeRo/Rendering/GameQualitySettings")]
    public class GameQualitySettings : CachedMonoBehaviour
    {
        [SerializeField]
        protected Camera[] cameras;
        [SerializeField]
        protected Light[] lights;
        [SerializeField]
        protected Color vertexLitAmbientLight;

        private Color renderSettingsAmbientLight;

        /// <summary>
        /// Shared across instances, so only the first Awake copies engine values into the statics;
        /// UpdateGameQuality clears it to force a re-read after a level change.
        /// </summary>
        private static bool initializedGameSettings = false;

        public static int overallQuality;
        public static float shadowDistance;
        public static int masterTextureLimit;

        public static bool anisotropicFiltering;
        public static bool ssao;

        public static RenderingPath currentRenderingPath;
        public static DepthTextureMode currentDepthTextureMode;

        /// <summary>
        /// Any negative value lets AutoChooseQualityLevel keep its own estimate; non-negative
        /// values override it.
        /// </summary>
        [SerializeField]
        private int forcedQualityLevel = -1;

        /// <summary>
        /// Cubemap edge length in pixels that reflection generators use when their own size is zero
        /// or less; levels 4 and 5 set it to 64 and 128.
        /// </summary>
        public static int realtimeReflectionQuality = 128;
        public static ReflectionFx.Quality planarReflectionQuality = ReflectionFx.Quality.Medium;

        public static bool bloom = true;
        public static bool sunShafts = true;
        public static bool depthOfField = true;
        public static bool planarReflectionFx = true;
        public static bool realtimeReflection = true;
        public static bool vignetting = true;

        protected override void Awake()
        {
            base.Awake();
            // Captured before ApplyCustomQualityLevel runs, since every level from 0 to 5 writes
            // this value back to RenderSettings.ambientLight.
            renderSettingsAmbientLight = RenderSettings.ambientLight;
            InitializeGameSettings();
            InitializeQualitySettings(QualitySettings.GetQualityLevel());
            InitializeCameraSettings();
            // Runs last, so the cameras are first set up for the engine's starting level and then
            // reconfigured for the auto-chosen level through UpdateAllSettings.
            AutoChooseQualityLevel();
        }

        public void AutoChooseQualityLevel()
        {
            int shaderLevel = SystemInfo.graphicsShaderLevel;
            int pixelFillrate = SystemInfo.graphicsPixelFillrate;
            int graphicsMemorySize = SystemInfo.graphicsMemorySize;
            int numProcessors = SystemInfo.processorCount;

            // A negative fill rate means the platform reported none, so an estimate is built from
            // shader level, core count and video memory; for example, shader level 30, four cores
            // and 1024 MB give 3000 × 2 × 2 = 12000.
            if (pixelFillrate < 0)
            {
                if (shaderLevel < 10)
                {
                    pixelFillrate = 1000;
                }
                else if (shaderLevel < 20)
                {
                    pixelFillrate = 1300;
                }
                else if (shaderLevel < 30)
                {
                    pixelFillrate = 2000;
                }
                else
                {
                    pixelFillrate = 3000;
                }

                if (numProcessors >= 6)
                {
                    pixelFillrate *= 3;
                }
                else if (numProcessors >= 3)
                {
                    pixelFillrate *= 2;
                }

                if (graphicsMemorySize >= 512)
                {
                    pixelFillrate *= 2;
                }
                else if (graphicsMemorySize <= 128)
                {
                    pixelFillrate /= 2;
                }
            }

            int width = Screen.width;
            int height = Screen.height;
            // Scales with screen area plus a fixed offset; at 1920×1080, (2073600 + 120000) ×
            // 0.00003 ≈ 65.8.
            float pixelLevelNeeded = (width * height + 120000) * 0.00003f;
            // Per-level multipliers of pixelLevelNeeded; entry quality+1 is the fill rate a device
            // must exceed to pass level quality.
            float[] pixelsNeeded = { 5, 30, 80, 130, 200, 320 };

            int quality;
            int maxQualityLevel = QualitySettings.names.Length - 1;

            // Stops at the first level whose next threshold the fill rate does not exceed, or at
            // the top level. At 65.8 and 12000 the thresholds are about 1974, 5265, 8555 and
            // 13162, so the loop stops at level 3.
            for (quality = 0; quality < maxQualityLevel; quality++)
            {
                if (pixelFillrate <= pixelLevelNeeded * pixelsNeeded[quality + 1])
                {
                    break;
                }
            }

            print(string.Format("{0}x{1} need {2} has {3} = {4} level",
                width, height,
                pixelLevelNeeded,
                pixelFillrate,
                QualitySettings.names[quality]));

            // A non-negative forcedQualityLevel replaces the estimate; the printed line above
            // still shows the estimated level.
            overallQuality = forcedQualityLevel >= 0 ? forcedQualityLevel : quality;
            UpdateAllSettings();
        }

        public virtual void ApplyForcedQualitySettings()
        {
            // Only levels 0 through 5 have flag sets in ApplyCustomQualityLevel; anything else,
            // including the default -1, falls back to the estimate.
            if (forcedQualityLevel >= 0 && forcedQualityLevel <= 5)
            {
                overallQuality = forcedQualityLevel;
                UpdateAllSettings();
            }
            else //choose automatic
            {
                Debug.Log("forcedQualityLevel invalid, put it between 0-5, auto-choosing quality level");
                AutoChooseQualityLevel();
            }
        }

        #region Internal methods

        private void InitializeQualitySettings(int qualityLevel)
        {
            ApplyCustomQualityLevel(qualityLevel);
        }

        private void InitializeGameSettings()
        {
            // Later instances return here, so values already edited in the statics survive their
            // Awake.
            if (initializedGameSettings)
            {
                return;
            }
            initializedGameSettings = true;
            overallQuality = QualitySettings.GetQualityLevel();
            shadowDistance = QualitySettings.shadowDistance;
            masterTextureLimit = QualitySettings.masterTextureLimit;
            anisotropicFiltering = (QualitySettings.anisotropicFiltering == AnisotropicFiltering.ForceEnable);
        }

        /// <summary>
        /// Pushes the static rendering path, depth mode and planar reflection settings onto each
        /// listed camera, skipping destroyed or unset entries; UpdateCameraSettings reruns it each
        /// time UpdateAllSettings runs.
        /// </summary>
        protected virtual void InitializeCameraSettings()
        {
            //Apply rendering path and depth texture for all cameras
            foreach (Camera cam in cameras)
            {
                if (!cam)
                {
                    continue;
                }
                cam.renderingPath = currentRenderingPath;
                cam.depthTextureMode = currentDepthTextureMode;

                ReflectionFx reflectionFX = cam.GetComponent<ReflectionFx>();
                if (reflectionFX)
                {
                    reflectionFX.QualitySetting = planarReflectionQuality;
                    reflectionFX.enabled = planarReflectionFx;
                }
            }

            //Apply shadow strength for all lights
            foreach (Light l in lights)
            {
                if (!l)
                {
                    continue;
                }
                // Shadows are drawn at 0.75 strength on the deferred path and at 0.65 otherwise.
                l.shadowStrength = currentRenderingPath == RenderingPath.DeferredLighting ? 0.75f : 0.65f;
            }
        }

        private void UpdateAllSettings()
        {
            UpdateGameQuality();
            UpdateCameraSettings();
        }

        /// <summary>
        /// Levels 0–1 disable every effect, 2 adds bloom, and 3 adds sun shafts and vignetting, all
        /// on forward rendering. Levels 4–5 switch to deferred lighting with depth-normals and turn
        /// on depth of field and SSAO. Values outside 0–5 leave all flags unchanged.
        /// </summary>
        protected virtual void ApplyCustomQualityLevel(int qualityLevel)
        {
            switch (qualityLevel)
            {
                case 0://for Low group, use forward rendering, no depthTexture
                case 1:
                    currentRenderingPath = RenderingPath.Forward;
                    currentDepthTextureMode = DepthTextureMode.None;
                    bloom = false;
                    sunShafts = false;
                    depthOfField = false;
                    ssao = false;
                    planarReflectionFx = false;
                    realtimeReflection = false;
                    RenderSettings.ambientLight = renderSettingsAmbientLight;
                    vignetting = false;
                    break;
                case 2://for Medium group, use forward rendering, no depthTexture
                    currentRenderingPath = RenderingPath.Forward;
                    currentDepthTextureMode = DepthTextureMode.None;
                    bloom = true;
                    sunShafts = false;
                    depthOfField = false;
                    ssao = false;
                    planarReflectionFx = false;
                    realtimeReflection = false;
                    RenderSettings.ambientLight = renderSettingsAmbientLight;
                    vignetting = false;
                    break;
                case 3://for High group, use forward rendering, no depthTexture
                    currentRenderingPath = RenderingPath.Forward;
                    currentDepthTextureMode = DepthTextureMode.None;
                    bloom = true;
                    sunShafts = true;
                    depthOfField = false;
                    ssao = false;
                    planarReflectionFx = false;
                    realtimeReflection = false;
                    RenderSettings.ambientLight = renderSettingsAmbientLight;
                    vignetting = true;
                    break;
                case 4://for Very High group, use deferred rendering, need depthTexture
                    currentRenderingPath = RenderingPath.DeferredLighting;
                    currentDepthTextureMode = DepthTextureMode.DepthNormals;
                    bloom = true;
                    sunShafts = true;
                    depthOfField = true;
                    ssao = true;
                    planarReflectionQuality = ReflectionFx.Quality.Medium;
                    // Reflections need render textures, so both reflection flags follow device
                    // support.
                    planarReflectionFx = SystemInfo.supportsRenderTextures;
                    realtimeReflection = SystemInfo.supportsRenderTextures;
                    realtimeReflectionQuality = 64;
                    RenderSettings.ambientLight = renderSettingsAmbientLight;
                    vignetting = true;
                    break;
                case 5://for Ultra group, use deferred rendering, need depthTexture
                    currentRenderingPath = RenderingPath.DeferredLighting;
                    currentDepthTextureMode = DepthTextureMode.DepthNormals;
                    bloom = true;
                    sunShafts = true;
                    depthOfField = true;
                    ssao = true;
                    planarReflectionQuality = ReflectionFx.Quality.High;
                    planarReflectionFx = SystemInfo.supportsRenderTextures;
                    realtimeReflection = SystemInfo.supportsRenderTextures;
                    realtimeReflectionQuality = 128;
                    RenderSettings.ambientLight = renderSettingsAmbientLight;
                    vignetting = true;
                    break;
            }
        }

        private void UpdateGameQuality()
        {
            // A level change goes through the engine first, so the engine's values for the new
            // level replace the statics; otherwise only statics edited at runtime are written
            // back, each only when it differs.
            if (QualitySettings.GetQualityLevel() != overallQuality)
            {
                QualitySettings.SetQualityLevel(overallQuality);

                // Cleared so the InitializeGameSettings call below actually re-reads the engine
                // values.
                initializedGameSettings = false;

                ApplyCustomQualityLevel(overallQuality);

                InitializeGameSettings();
            }
            else
            {
                if (QualitySettings.shadowDistance != shadowDistance)
                {
                    QualitySettings.shadowDistance = shadowDistance;
                }

                if (QualitySettings.masterTextureLimit != masterTextureLimit)
                {
                    QualitySettings.masterTextureLimit = masterTextureLimit;
                }

                if ((QualitySettings.anisotropicFiltering == AnisotropicFiltering.ForceEnable) != anisotropicFiltering)
                {
                    if (anisotropicFiltering)
                    {
                        QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
                    }
                    else
                    {
                        // Turning the flag off keeps plain per-texture anisotropic filtering from
                        // level 2 upward and disables it on levels 0 and 1.
                        if (overallQuality < 2)
                        {
                            QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
                        }
                        else
                        {
                            QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
                        }
                    }
                }
            }
        }

        private void UpdateCameraSettings()
        {
            InitializeCameraSettings();
        }

        #endregion
    }
}
