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
    }
}
