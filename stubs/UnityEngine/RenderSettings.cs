// Part of the plain stand-in for Unity's engine API: RenderSettings (the scene's lighting settings).
namespace UnityEngine
{
    public static class RenderSettings
    {
        static RenderSettings() => Reset();

        public static Color ambientLight { get; set; }

        internal static void Reset() => ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
    }
}
