// Part of the plain stand-in for Unity's engine API: SystemInfo (the device stand-in's graphics hardware; the host's
// part may set it).
namespace UnityEngine
{
    public static partial class SystemInfo
    {
        static SystemInfo() => Reset();

        public static int graphicsShaderLevel { get; set; }
        public static int graphicsPixelFillrate { get; set; }
        public static int graphicsMemorySize { get; set; }
        public static int processorCount { get; set; }
        public static bool supportsRenderTextures { get; set; }

        internal static void Reset()
        {
            graphicsShaderLevel = 50;
            graphicsPixelFillrate = -1;
            graphicsMemorySize = 4096;
            processorCount = 8;
            supportsRenderTextures = true;
        }
    }
}
