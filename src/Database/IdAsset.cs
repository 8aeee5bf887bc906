/*
 * Serves as the base for ScriptableObject assets that carry a string ID. The ID starts as
 * InvalidId, which is null, and only the serialized field or a subclass calling SetId changes it.
 */
using System;

using UnityEngine;

using elbeRo.Attributes;
using elbeRo.AssetVerifier.Attributes;

namespace elbeRo.Database {
    public abstract class IdAsset : ScriptableObject, IIdAsset {
        public static readonly string InvalidId = null;

        [SerializeField]
        [Guid()]
        [VerifyNotNullOrEmpty()]
        private string id = InvalidId;

        protected IdAsset() {}

        public string Id { get { return this.id; } }

        protected void SetId(string id) {
            this.id = id;
        }
    }
}
