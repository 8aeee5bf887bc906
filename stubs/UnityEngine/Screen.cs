// Part of the plain stand-in for Unity's engine API: Screen (the device stand-in's screen; the host's part sets it
// with SetResolution).
namespace UnityEngine
{
    public static partial class Screen
    {
        static Screen() => Reset();

        public static int width { get; private set; }
        public static int height { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }

        internal static void Reset() => SetResolution(1920, 1080, true);
    }
}
