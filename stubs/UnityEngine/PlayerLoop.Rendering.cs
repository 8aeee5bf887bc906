// Part of the plain stand-in for Unity's engine API: puts the renderer's and device's settings back on Reset.
namespace UnityEngine
{
    public static partial class PlayerLoop
    {
        static void ResetRendering()
        {
            QualitySettings.Reset();
            RenderSettings.Reset();
            SystemInfo.Reset();
            Screen.Reset();
            RenderTexture.ResetTemporaries();
            Shader.ResetAll();
        }
    }
}
