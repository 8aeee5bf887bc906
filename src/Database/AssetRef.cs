/*
 * Keeps a serializable reference to an ID asset where only the string ID is stored, and the asset
 * is looked up on the first read of Asset and then cached. The lookup goes to Data when its
 * Instance exists and to RuntimeDatabaseManager otherwise. The setters keep the pair in step: a
 * new asset rewrites the ID, and a new ID drops the cache. Implicit conversions let an asset and a
 * reference stand in for each other.
 */
using System;

using UnityEngine;

using elbeRo.Singleton;

namespace elbeRo.Database {
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class AssetRef<T> where T : ScriptableObject, IIdAsset {
        /// <summary>
        /// Both serializers skip this field, so a loaded reference starts with only its ID.
        /// </summary>
        [NonSerialized]
        [System.Runtime.Serialization.IgnoreDataMember]
        private T asset;

        [SerializeField]
        [System.Runtime.Serialization.DataMember]
        private string id = IdAsset.InvalidId;

        public AssetRef(T asset) {
            this.asset = asset;
            this.id = (asset != null) ? asset.Id : IdAsset.InvalidId;
        }

        public AssetRef(string id) {
            this.asset = null;
            this.id = id;
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public T Asset {
            get {
                // The lookup runs only while the cache is null and the ID is valid, so each read
                // repeats it until an asset is cached.
                if (this.asset == null && this.id != IdAsset.InvalidId) {
                    if (Data.Instance) {
                        Data.TryGetAsset(this.id, out this.asset);
                    } else {
                        RuntimeDatabaseManager.TryGetAsset(this.id, out this.asset);
                    }
                }
                return this.asset;
            }
            set {
                if (value == null) {
                    this.asset = null;
                    this.id = IdAsset.InvalidId;
                } else {
                    this.asset = value;
                    this.id = this.asset.Id;
                }
            }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string Id {
            get { return this.id; }
            // Dropping the cache makes the next Asset read resolve the new ID.
            set { this.id = value; this.asset = null; }
        }


        public static implicit operator AssetRef<T>(T asset) {
            return new AssetRef<T>(asset);
        }

        /// <summary>
        /// This runs the same lazy lookup, and a null reference throws here.
        /// </summary>
        public static implicit operator T(AssetRef<T> reference) {
            return reference.Asset;
        }
    }
}
