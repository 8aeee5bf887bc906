using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace elbeRo.Platform
{
    public class RuntimePlayerSettings : ScriptableObject
    {
        [SerializeField] private string companyName = null;
        [SerializeField] private string productName = null;
        [SerializeField] private string bundleVersion = null;
        [SerializeField] private string bundleIdentifier = null;

        [SerializeField] private List<Pair> data = new List<Pair>();

        /// <summary>
        /// The singleton instance of this settings class.
        /// </summary>
        private static RuntimePlayerSettings instance = null;

        /// <summary>
        /// <para>The file name of this settings file.</para>
        /// <para>[i] The file must placed in a "Resources" folder (or a subfolder of it) and is loaded as a RuntimePlayerSettings asset.[/i]</para>
        /// </summary>
        private static string fileName = "RuntimePlayerSettings";

        /// <summary>
        /// The company name of your game.
        /// </summary>
        public static string CompanyName
        {
            get
            {
                if (!string.IsNullOrEmpty(Instance.companyName)) return Instance.companyName;
                else return GetString("companyName", string.Empty);
            }
        }
        /// <summary>
        /// The product name of your game.
        /// </summary>
        public static string ProductName
        {
            get
            {
                if (!string.IsNullOrEmpty(Instance.productName)) return Instance.productName;
                else return GetString("productName", string.Empty);
            }
        }
        /// <summary>
        /// The bundle identifier of your game.
        /// </summary>
        public static string BundleIdentifier
        {
            get
            {
                if (!string.IsNullOrEmpty(Instance.bundleIdentifier)) return Instance.bundleIdentifier;
                else return GetString("bundleIdentifier", string.Empty);
            }
        }
        /// <summary>
        /// The bundle version of your game.
        /// </summary>
        public static string BundleVersion
        {
            get
            {
                if (!string.IsNullOrEmpty(Instance.bundleVersion)) return Instance.bundleVersion;
                else return GetString("bundleVersion", string.Empty);
            }
        }

        /// <summary>
        /// <para>Gets data which has definet earlier.</para>
        /// For example:
        /// RuntimePlayerSettings.Get("Key1", "Default Value");
        /// </summary>
        private string GetData(string key, string defaultData)
        {
            Pair pair = GetData(key);

            if (pair != null && !string.IsNullOrEmpty(pair.value))
                return pair.value;
            else
                return defaultData;
        }

        /// <summary>
        /// <para>Gets pair data which has definet earlier.</para>
        /// </summary>
        private Pair GetData(string key)
        {
            int count = data.Count;
            for (int i = 0; i < count; i++)
            {
                Pair pair = data[i];
                if (pair.key.Equals(key)) return pair;
            }
            return null;
        }

        /// <summary>
        /// <para>Returns true if key is defined in the hierarchy.</para>
        /// </summary>
        private bool HasKeyInternal(string key)
        {
            int count = data.Count;
            for (int i = 0; i < count; i++)
            {
                Pair pair = data[i];
                if (pair.key.Equals(key)) return true;
            }
            return false;
        }

        /// <summary>
        /// <para>Gets data which has definet earlier.</para>
        /// For example:
        /// RuntimePlayerSettings.Get("Key1", "Default Value"); // Use GetString(key, defaultValue) instead
        /// </summary>
        [System.Obsolete("Use GetString instead.")]
        public static string Get(string key, string defaultValue = "")
        {
            return GetString(key, defaultValue);
        }
        /// <summary>
        /// <para>Gets string value which has definet earlier.</para>
        /// For example:
        /// RuntimePlayerSettings.GetString("Key1", "Default Value");
        /// </summary>
        public static string GetString(string key, string defaultValue = "")
        {
            return Instance.GetData(key, defaultValue);
        }
        /// <summary>
        /// <para>Gets bool value which has definet earlier.</para>
        /// For example:
        /// RuntimePlayerSettings.GetBool("Key1", false);
        /// </summary>
        public static bool GetBool(string key, bool defaultValue = false)
        {
            string value = Instance.GetData(key, null);

            bool boolValue;
            if (!bool.TryParse(value, out boolValue)) return defaultValue;
            return boolValue;
        }
        /// <summary>
        /// <para>Gets integer value which has definet earlier.</para>
        /// For example:
        /// RuntimePlayerSettings.GetInt("Key1", 0);
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0)
        {
            string value = Instance.GetData(key, "false");

            int intValue;
            if (!int.TryParse(value, out intValue)) return defaultValue;
            return intValue;
        }
        /// <summary>
        /// <para>Gets float value which has definet earlier.</para>
        /// For example:
        /// RuntimePlayerSettings.GetFloat("Key1", 0f);
        /// </summary>
        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string value = Instance.GetData(key, "false");

            float floatValue;
            if (!float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out floatValue)) return defaultValue;
            return floatValue;
        }

        /// <summary>
        /// <para>Returns true if key is defined in the hierarchy.</para>
        /// </summary>
        public static bool HasKey(string key)
        {
            return Instance.HasKeyInternal(key);
        }

        /// <summary>
        /// <para>Singleton instance of the runtime settings.</para>
        /// Gets an instance of the runtime settings exists in the project.
        /// </summary>
        private static RuntimePlayerSettings Instance
        {
            get
            {
                if (!instance) instance = Resources.Load(fileName, typeof(RuntimePlayerSettings)) as RuntimePlayerSettings;
                return instance;
            }
        }

        /// <summary>
        /// RuntimePlayerSettings data holder class.
        /// </summary>
        [System.Serializable]
        private class Pair
        {
            public string key;
            public string value;
        }
    }
}
