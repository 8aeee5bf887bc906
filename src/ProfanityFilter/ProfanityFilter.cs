namespace elbeRo.ProfanityFilter
{
    [UnityEngine.ExecuteInEditMode]
    /// <summary>
    /// Usage:  ProfanityFilter.ContainsProfanity( theStringToCheck );
    /// </summary>
    public class ProfanityFilter : UnityEngine.ScriptableObject, elbeRo.Singleton.ISingleton
    {
        [UnityEngine.SerializeField]
        private ProfanityFilterAsset profanityFilterAsset;

        // The name of the resource file to load. Must be in a "Resources" folder.
        static string fileName = "ProfanityFilter";
        static ProfanityFilter instance;

        private static ProfanityFilter Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = UnityEngine.Resources.Load(fileName, typeof(ProfanityFilter)) as ProfanityFilter;
                }

                return instance;
            }
        }

        /// <summary>
        /// Check if the given string contains profanities.
        /// EN: Return true if the input string is a bad word, return false if the input string is okey.
        /// </summary>
        /// <param name="input">Input string</param>
        /// <returns>TRUE if the input is considered to be innapropriate. Otherwise FALSE.</returns>
        public static bool ContainsProfanity(string input)
        {
            if (string.IsNullOrEmpty(input)) 
            {
                // No string means no profanity.
                return false;
            }

            // Make the given string lowercase and check if its a bad word.
            string lower = input.ToLower();
            bool isProfanity = Instance.profanityFilterAsset.Data.Contains(lower);

            // Logs to console if the string is detected to be a bad word.
            if (isProfanity)
                UnityEngine.Debug.Log("Profanity detected " + input + "!");

            return isProfanity;
        }
    }
}
