// Part of the plain stand-in for Unity's engine API: Screen.dpi, the device's pixel density as the host's part sets
// it (0 when unknown, as Unity reports it then).
namespace UnityEngine
{
    public static partial class Screen
    {
        public static float dpi { get; set; }
    }
}
