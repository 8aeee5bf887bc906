// Part of the plain stand-in for Unity's engine API: Object (identity, fake null, Destroy, Instantiate, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Object
    {
        /// <summary>
        /// IDs here count up from 1 for every object, unlike Unity, which gives objects created at
        /// runtime negative IDs.
        /// </summary>
        static int s_NextInstanceID;

        internal int m_InstanceID;
        internal string m_Name = string.Empty;
        internal bool m_Destroyed;
        internal bool m_Destroying;

        public Object()
        {
            m_InstanceID = ++s_NextInstanceID;
        }

        public string name
        {
            get => GetName();
            set => SetName(value);
        }

        internal virtual string GetName() => m_Name;
        internal virtual void SetName(string value) => m_Name = value;

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID()
        {
            if (m_InstanceID == 0) m_InstanceID = ++s_NextInstanceID;
            return m_InstanceID;
        }

        public override int GetHashCode() => GetInstanceID();

        public override bool Equals(object other)
        {
            if (other is Object o) return CompareBaseObjects(this, o);
            if (other == null) return m_Destroyed;
            return false;
        }

        public override string ToString() => m_Destroyed ? "null" : name + " (" + GetType().FullName + ")";

        static bool CompareBaseObjects(Object lhs, Object rhs)
        {
            bool lhsNull = ReferenceEquals(lhs, null);
            bool rhsNull = ReferenceEquals(rhs, null);
            if (lhsNull && rhsNull) return true;
            if (rhsNull) return lhs.m_Destroyed;
            if (lhsNull) return rhs.m_Destroyed;
            return ReferenceEquals(lhs, rhs);
        }

        public static implicit operator bool(Object exists) => !ReferenceEquals(exists, null) && !exists.m_Destroyed;
        public static bool operator ==(Object x, Object y) => CompareBaseObjects(x, y);
        public static bool operator !=(Object x, Object y) => !CompareBaseObjects(x, y);

        // --- Destroy ---

        // Takes effect at the end of the frame (PlayerLoop flushes the queue), or after t seconds of game time.
        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null) || obj.m_Destroyed) return;
            PlayerLoop.QueueDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj) => DestroyImmediate(obj, false);

        /// <summary>
        /// This stub ignores allowDestroyingAssets and tracks no assets, unlike Unity, which
        /// refuses to destroy an asset unless this is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (ReferenceEquals(obj, null) || obj.m_Destroyed) return;
            obj.DestroyNow();
        }

        [Obsolete("use Object.Destroy instead.")]
        public static void DestroyObject(Object obj) => Destroy(obj);

        internal virtual void DestroyNow()
        {
            m_Destroyed = true;
        }

        /// <summary>
        /// This stub marks any GameObject, whether or not it is a root, unlike Unity, where
        /// DontDestroyOnLoad works only for root GameObjects and warns for others.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (ReferenceEquals(go, null) && target is Component c) go = c.m_GameObject;
            if (!ReferenceEquals(go, null)) go.m_DontDestroyOnLoad = true;
        }

        // --- Find ---

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static T FindObjectOfType<T>(bool includeInactive) where T : Object => (T)FindObjectOfType(typeof(T), includeInactive);
        public static Object FindObjectOfType(Type type) => FindObjectOfType(type, false);

        public static Object FindObjectOfType(Type type, bool includeInactive)
        {
            foreach (Object o in FindLoaded(type, includeInactive)) return o;
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType<T>(false);

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            var result = new List<T>();
            foreach (Object o in FindLoaded(typeof(T), includeInactive)) result.Add((T)o);
            return result.ToArray();
        }

        public static Object[] FindObjectsOfType(Type type) => FindObjectsOfType(type, false);

        public static Object[] FindObjectsOfType(Type type, bool includeInactive)
        {
            // An array of the type asked for, as in Unity (callers cast it, e.g. to Renderer[]).
            List<Object> found = new List<Object>(FindLoaded(type, includeInactive));
            Object[] result = (Object[])Array.CreateInstance(type, found.Count);
            found.CopyTo(result);
            return result;
        }

        // Scene objects only: GameObjects and their components (assets are not tracked).
        static IEnumerable<Object> FindLoaded(Type type, bool includeInactive)
        {
            if (type == null) throw new ArgumentNullException(nameof(type));
            foreach (GameObject go in SceneRoots.AllGameObjects())
            {
                if (go.m_Destroyed || (!includeInactive && !go.m_ActiveCached)) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
                }
            }
        }

        // --- Instantiate ---

        public static Object Instantiate(Object original) => Clone(original, null, false, false, default, default);
        public static Object Instantiate(Object original, Transform parent) => Clone(original, parent, false, false, default, default);

        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
            => Clone(original, parent, instantiateInWorldSpace, false, default, default);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
            => Clone(original, null, false, true, position, rotation);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
            => Clone(original, parent, false, true, position, rotation);

        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
            => (T)Instantiate((Object)original, parent, worldPositionStays);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)Instantiate((Object)original, position, rotation);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
            => (T)Instantiate((Object)original, position, rotation, parent);

        static Object Clone(Object original, Transform parent, bool worldPositionStays, bool placed, Vector3 position, Quaternion rotation)
        {
            if (ReferenceEquals(original, null) || original.m_Destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");

            GameObject sourceObject = original as GameObject;
            if (ReferenceEquals(sourceObject, null) && original is Component component) sourceObject = component.m_GameObject;
            if (ReferenceEquals(sourceObject, null))
            {
                Object copy = (Object)Serializer.CreateInstance(original.GetType());
                Serializer.CopyFields(original, copy, null, 0);
                copy.m_Name = original.m_Name + " (Clone)";
                copy.hideFlags = original.hideFlags;
                if (copy is ScriptableObject asset) asset.EngineCreated();
                return copy;
            }

            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = Serializer.CloneHierarchy(sourceObject, map);
            clone.m_Name = sourceObject.m_Name + " (Clone)";
            Transform source = sourceObject.m_Transform, target = clone.m_Transform;
            if (!ReferenceEquals(parent, null) && !parent.m_Destroyed)
            {
                target.AttachTo(parent);
                if (worldPositionStays && !placed)
                {
                    target.position = source.position;
                    target.rotation = source.rotation;
                    target.localScale = Transform.Divide(source.lossyScale, parent.lossyScale);
                }
            }
            else
            {
                target.AttachTo(null);
                if (!placed)
                {
                    target.position = source.position;
                    target.rotation = source.rotation;
                }
            }
            if (placed)
            {
                target.position = position;
                target.rotation = rotation;
            }
            GameObject.RefreshActive(clone);
            return original is GameObject ? clone : (Object)map[original];
        }
    }

    public class UnityException : SystemException
    {
        public UnityException() : base("A Unity Runtime error occurred!") { }
        public UnityException(string message) : base(message) { }
        public UnityException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class MissingReferenceException : SystemException
    {
        public MissingReferenceException() { }
        public MissingReferenceException(string message) : base(message) { }
    }
}
