// Part of the plain stand-in for Unity's engine API: Screen.currentResolution (the device stand-in's display is the
// size its screen was set to).
namespace UnityEngine
{
    public static partial class Screen
    {
        public static Resolution currentResolution => new Resolution { width = width, height = height };
    }
}
