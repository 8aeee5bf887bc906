using System;
using System.Runtime.Serialization;
using UnityEngine;

namespace elbeRo.Serialization
{
    /// <summary>
    /// Data-contract base of a record identified by a Guid, made when the record is created.
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class SerializedUnique : ISerializedUnique
    {
        [SerializeField]
        [DataMember]
        private string guid = System.Guid.NewGuid().ToString();

        [IgnoreDataMember]
        public string Guid { get { return guid; } }
    }
}
