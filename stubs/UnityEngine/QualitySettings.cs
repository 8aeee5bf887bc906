// Part of the plain stand-in for Unity's engine API: QualitySettings (the levels of a new project and the settings
// held for the current one).
namespace UnityEngine
{
    public static class QualitySettings
    {
        static QualitySettings() => Reset();

        static int s_Level;

        public static string[] names => new[] { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        public static float shadowDistance { get; set; }
        public static int masterTextureLimit { get; set; }
        public static AnisotropicFiltering anisotropicFiltering { get; set; }

        public static int GetQualityLevel() => s_Level;

        public static void SetQualityLevel(int index) => s_Level = Mathf.Clamp(index, 0, names.Length - 1);

        internal static void Reset()
        {
            s_Level = 5;
            shadowDistance = 150f;
            masterTextureLimit = 0;
            anisotropicFiltering = AnisotropicFiltering.ForceEnable;
        }
    }
}
