/*
 * Stores records in a dictionary keyed by each record's Guid. Lookup, add and remove go straight
 * to the dictionary, while counting and searching scan every value with a predicate in dictionary
 * order. ForEach works on a copy of the values, but the enumerators read the live collection, so
 * changing the records inside a foreach over this database throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using elbeRo.Singleton;
using elbeRo.Serialization;

namespace elbeRo.Database {
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class RuntimeDatabase<RecordType> : IRuntimeDatabase<RecordType>, IEnumerable, IEnumerable<RecordType> where RecordType : ISerializedUnique {
        [SerializeField]
        [System.Runtime.Serialization.DataMember]
        protected Dictionary<string, RecordType> records = new Dictionary<string, RecordType>();

        public RuntimeDatabase() {}

        /// <summary>
        /// Copies the dictionary itself, but the two databases share the record objects when
        /// RecordType is a reference type.
        /// </summary>
        public RuntimeDatabase(RuntimeDatabase<RecordType> rhs) {
            this.records = new Dictionary<string, RecordType>();
            this.records = new Dictionary<string, RecordType>(rhs.records);
        }

        public int Count {
            get { return this.records.Count; }
        }

        public bool IsEmpty {
            get { return Count == 0; }
        }

        public RecordType[] ToArray() {
            RecordType[] array = new RecordType[records.Values.Count];
            records.Values.CopyTo(array, 0);
            return array;
        }

        /// <summary>
        /// A null guid returns default instead of reaching the dictionary, which throws on a null
        /// key; a missing guid also gives default.
        /// </summary>
        public RecordType GetByGUID(string guid) {
            RecordType record;
            if (guid != null && records.TryGetValue(guid, out record)) {
                return record;
            }
            return default(RecordType);
        }

        /// <summary>
        /// A null guid gives false and default, the same as a guid that isn't stored.
        /// </summary>
        public bool TryGetByGUID(string guid, out RecordType record) {
            if (guid == null) {
                record = default(RecordType);
                return false;
            }
            return records.TryGetValue(guid, out record);
        }


        /// <summary>
        /// A duplicate Guid returns false and keeps the record that was stored first.
        /// </summary>
        public virtual bool Add(RecordType record) {
            if (records.ContainsKey(record.Guid)) {
                return false;
            }
            records.Add(record.Guid, record);
            return true;
        }

        public bool Remove(string guid) {
            return records.Remove(guid);
        }

        public void Clear() {
            records.Clear();
        }

        public delegate void RecordDelegate(RecordType record);

        /// <summary>
        /// For example, with three records where the predicate matches two, the result is 2.
        /// </summary>
        public virtual int CountAll(Predicate<RecordType> predicate) {
            int count = 0;
            foreach(KeyValuePair<string, RecordType> kvp in records) {
                if (predicate(kvp.Value)) {
                    ++count;
                }
            }
            return count;
        }

        public virtual bool Remove(RecordType record) {
            return Remove(record.Guid);
        }

        /// <summary>
        /// When several records match, which one counts as first depends on dictionary order.
        /// </summary>
        public RecordType FindFirst(Predicate<RecordType> predicate) {
            foreach(KeyValuePair<string, RecordType> kvp in records) {
                if (predicate(kvp.Value)) {
                    return kvp.Value;
                }
            }
            return default(RecordType);
        }

        public List<RecordType> FindAll(Predicate<RecordType> predicate) {
            List<RecordType> results = new List<RecordType>();
            foreach(KeyValuePair<string, RecordType> kvp in records) {
                if (predicate(kvp.Value)) {
                    results.Add(kvp.Value);
                }
            }
            return results;
        }

        /// <summary>
        /// Appends to the caller's list without clearing it first, so the matches are added after
        /// what it already holds.
        /// </summary>
        public void FindAll(IList<RecordType> list, Predicate<RecordType> predicate) {
            foreach(KeyValuePair<string, RecordType> kvp in records) {
                if (predicate(kvp.Value)) {
                    list.Add(kvp.Value);
                }
            }
        }

        /// <summary>
        /// Iterating over a copy lets the callback add or remove records without breaking the loop.
        /// </summary>
        public void ForEach(RecordDelegate callback) {
            RecordType[] array = new RecordType[Count];
            records.Values.CopyTo(array, 0);
            for (int i=0; i<array.Length; ++i) {
                callback(array[i]);
            }
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return records.Values.GetEnumerator();
        }

        public IEnumerator<RecordType> GetEnumerator() {
            return records.Values.GetEnumerator();
        }
    }
}
