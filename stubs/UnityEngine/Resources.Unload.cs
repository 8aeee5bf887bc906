// Part of the plain stand-in for Unity's engine API: Resources.UnloadUnusedAssets (nothing is held to unload).
namespace UnityEngine
{
    public static partial class Resources
    {
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }
}
