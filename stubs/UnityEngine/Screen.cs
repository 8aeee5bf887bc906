// Part of the plain stand-in for Unity's engine API: Screen (smallest version for the GUI; the rendering stand-in owns this type).
namespace UnityEngine
{
    public class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }
}
