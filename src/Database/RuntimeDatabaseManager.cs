/*
 * Finds ID assets among the assets loaded at runtime, for references made while no Data asset is
 * loaded.
 */
using UnityEngine;

namespace elbeRo.Database {
    public static class RuntimeDatabaseManager {
        public static bool TryGetAsset<T>(string id, out T asset) where T : ScriptableObject, IIdAsset {
            asset = null;
            T[] loaded = Resources.FindObjectsOfTypeAll<T>();
            for (int i = 0; i < loaded.Length; ++i) {
                if (loaded[i].Id == id) {
                    asset = loaded[i];
                    break;
                }
            }
            return asset != null;
        }
    }
}
