/*
 * The game's data asset: the ID assets it lists can be found by their ID. The asset that is loaded
 * last becomes Instance.
 */
using System.Collections.Generic;

using UnityEngine;

namespace elbeRo.Database {
    public class Data : ScriptableObject {
        [SerializeField]
        private List<ScriptableObject> assets = new List<ScriptableObject>();

        public static Data Instance { get; private set; }

        protected virtual void OnEnable() {
            Instance = this;
        }

        protected virtual void OnDisable() {
            if (Instance == this) {
                Instance = null;
            }
        }

        public static bool TryGetAsset<T>(string id, out T asset) where T : ScriptableObject, IIdAsset {
            asset = Instance ? Instance.assets.Find(a => a is T idAsset && idAsset.Id == id) as T : null;
            return asset != null;
        }
    }
}
