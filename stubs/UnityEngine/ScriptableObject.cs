// Part of the plain stand-in for Unity's engine API: ScriptableObject (assets made in code).
using System;

namespace UnityEngine
{
    public partial class ScriptableObject : Object
    {
        internal bool m_EnabledCalled;
        internal static readonly System.Collections.Generic.List<ScriptableObject> s_Loaded = new System.Collections.Generic.List<ScriptableObject>();

        public ScriptableObject()
        {
            s_Loaded.Add(this);
        }

        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            if (type == null || !typeof(ScriptableObject).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("Instance of " + (type == null ? "null" : type.Name) + " couldn't be created because it is not a concrete ScriptableObject type.");
                return null;
            }
            var asset = (ScriptableObject)Serializer.CreateInstance(type);
            Serializer.FillNulls(asset);
            asset.EngineCreated();
            return asset;
        }

        // Awake, then OnEnable, as when Unity creates or loads the asset.
        internal void EngineCreated()
        {
            Messages.Send(this, "Awake");
            if (m_Destroyed || m_Destroying) return;
            m_EnabledCalled = true;
            Messages.Send(this, "OnEnable");
        }

        internal override void DestroyNow()
        {
            if (m_Destroyed || m_Destroying) return;
            m_Destroying = true;
            if (m_EnabledCalled)
            {
                m_EnabledCalled = false;
                Messages.Send(this, "OnDisable");
            }
            Messages.Send(this, "OnDestroy");
            m_Destroying = false;
            m_Destroyed = true;
            s_Loaded.Remove(this);
        }

        [Obsolete("Use EditorUtility.SetDirty instead")]
        public void SetDirty() { }
    }
}
