/*
 * Serializes a list of strings hidden from the inspector, and Data returns that same list object,
 * so a change made through it changes the asset.
 */
namespace elbeRo.ProfanityFilter
{
    public class ProfanityFilterAsset : UnityEngine.ScriptableObject
    {
        [UnityEngine.SerializeField]
        private UnityEngine.Object profanityList;
        [UnityEngine.SerializeField, UnityEngine.HideInInspector]
        private System.Collections.Generic.List<string> profanityFilterList;

        public System.Collections.Generic.List<string> Data { get { return profanityFilterList; } }

    }
}
