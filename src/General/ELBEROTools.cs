using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;

namespace elbeRo.General
{
    /// <summary>
    /// Helpers shared across the toolkit.
    /// </summary>
    public static class ELBEROTools
    {
        /// <summary>
        /// Destroys the object at once, assets too when allowed.
        /// </summary>
        public static void DestroyImmediate(UnityEngine.Object obj, bool allowDestroyingAssets)
        {
            UnityEngine.Object.DestroyImmediate(obj, allowDestroyingAssets);
        }

        /// <summary>
        /// The iOS version as major.minor (e.g. 9.3 for "iPhone OS 9.3.2"); 0 on other systems.
        /// </summary>
        public static float iOSVersion
        {
            get
            {
                Match match = Regex.Match(SystemInfo.operatingSystem, @"^(?:iPhone OS|iOS) (\d+(?:\.\d+)?)");
                return match.Success ? float.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture) : 0f;
            }
        }
    }
}
