// Part of the plain stand-in for Unity's engine API: GameObject (components, active state, tags, Find, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed partial class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_ActiveCached;
        internal string m_Tag = "Untagged";
        internal int m_Layer;
        internal bool m_DontDestroyOnLoad;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            m_Name = name;
            CreateTransform(typeof(Transform));
            m_ActiveCached = true;
            SceneRoots.Add(this);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            if (components == null) return;
            foreach (Type t in components) AddComponent(t);
        }

        // A detached, inactive object for Instantiate to fill in.
        internal GameObject(Type transformType, string name)
        {
            m_Name = name;
            CreateTransform(transformType);
            m_ActiveCached = false;
        }

        void CreateTransform(Type transformType)
        {
            var t = (Transform)Serializer.CreateInstance(transformType);
            t.m_GameObject = this;
            m_Components.Add(t);
            m_Transform = t;
        }

        public GameObject gameObject => this;
        public Transform transform => m_Transform;

        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy => m_ActiveCached;
        public bool isStatic { get; set; }

        [Obsolete("GameObject.active is obsolete. Use GameObject.SetActive(), GameObject.activeSelf or GameObject.activeInHierarchy.")]
        public bool active
        {
            get => m_ActiveCached;
            set => SetActive(value);
        }

        public int layer
        {
            get => m_Layer;
            set
            {
                if (value < 0 || value > 31) throw new ArgumentException("A game object can only be in one layer. The layer needs to be in the range [0...31]");
                m_Layer = value;
            }
        }

        public string tag
        {
            get => m_Tag;
            // Any tag is accepted here, and null or empty becomes "Untagged", unlike Unity, which
            // throws for a tag not defined in the project.
            set => m_Tag = string.IsNullOrEmpty(value) ? "Untagged" : value;
        }

        public bool CompareTag(string tag) => m_Tag == tag;

        public void SetActive(bool value)
        {
            // A destroyed object silently ignores SetActive here, whereas Unity throws
            // MissingReferenceException for it.
            if (m_Destroyed || m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            RefreshActive(this);
        }

        // Brings activeInHierarchy up to date below go and sends Awake/OnEnable/OnDisable where it changed.
        internal static void RefreshActive(GameObject go)
        {
            Transform parent = go.m_Transform.m_Parent;
            bool parentActive = ReferenceEquals(parent, null) || parent.m_GameObject.m_ActiveCached;
            Refresh(go, parentActive);
        }

        static void Refresh(GameObject go, bool parentActive)
        {
            if (go.m_Destroyed || go.m_Destroying) return;
            bool now = go.m_ActiveSelf && parentActive;
            if (now == go.m_ActiveCached) return;
            go.m_ActiveCached = now;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (go.m_ActiveCached != now) break;
                if (now) c.EngineActivate();
                else c.EngineDeactivate(true);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                Refresh(child.m_GameObject, go.m_ActiveCached);
            }
        }

        // --- Destroy ---

        internal override void DestroyNow()
        {
            if (m_Destroyed || m_Destroying) return;
            var all = new List<GameObject>();
            SceneRoots.Collect(this, all);
            foreach (GameObject go in all) go.m_Destroying = true;
            foreach (GameObject go in all)
            {
                foreach (Component c in go.m_Components.ToArray()) c.EngineDeactivate(true);
            }
            foreach (GameObject go in all)
            {
                foreach (Component c in go.m_Components.ToArray()) c.EngineDestroy();
            }
            m_Transform.Detach();
            foreach (GameObject go in all)
            {
                go.m_ActiveCached = false;
                go.m_Destroyed = true;
                go.m_Destroying = false;
            }
        }

        // --- Components ---

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (m_Destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract || componentType.IsInterface)
            {
                Debug.LogError("AddComponent asking for invalid type " + (componentType == null ? "null" : componentType.FullName));
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType.IsInstanceOfType(m_Transform))
                {
                    Debug.LogError("Can't add component '" + componentType.Name + "' to " + m_Name + " because such a component is already added to the game object!");
                    return null;
                }
                return ReplaceTransform(componentType);
            }
            if (componentType.IsDefined(typeof(DisallowMultipleComponent), true))
            {
                foreach (Component existing in m_Components)
                {
                    if (!existing.m_Destroyed && existing.GetType() == componentType)
                    {
                        Debug.LogError("The component " + componentType.Name + " can't be added because " + m_Name + " already contains the same component.");
                        return null;
                    }
                }
            }
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type required in new[] { require.m_Type0, require.m_Type1, require.m_Type2 })
                {
                    if (required != null && ReferenceEquals(GetComponent(required), null)) AddComponent(required);
                }
            }
            var c = (Component)Serializer.CreateInstance(componentType);
            c.m_GameObject = this;
            m_Components.Add(c);
            Serializer.FillNulls(c);
            if (c is MonoBehaviour mb) PlayerLoop.Register(mb);
            if (m_ActiveCached) c.EngineActivate();
            return c;
        }

        // AddComponent<RectTransform>() and the like swap the Transform, keeping the hierarchy.
        Component ReplaceTransform(Type transformType)
        {
            Transform old = m_Transform;
            var t = (Transform)Serializer.CreateInstance(transformType);
            t.m_GameObject = this;
            t.m_LocalPosition = old.m_LocalPosition;
            t.m_LocalRotation = old.m_LocalRotation;
            t.m_LocalScale = old.m_LocalScale;
            t.m_Parent = old.m_Parent;
            t.m_Children = old.m_Children;
            foreach (Transform child in t.m_Children) child.m_Parent = t;
            if (!ReferenceEquals(old.m_Parent, null))
            {
                int index = old.m_Parent.m_Children.IndexOf(old);
                old.m_Parent.m_Children[index] = t;
            }
            old.m_Children = new List<Transform>();
            old.m_Parent = null;
            old.m_Destroyed = true;
            m_Components[m_Components.IndexOf(old)] = t;
            m_Transform = t;
            Serializer.FillNulls(t);
            if (m_ActiveCached) t.EngineActivate();
            return t;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && c is T result) return result;
            }
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            }
            return null;
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public bool TryGetComponent(Type type, out Component component)
        {
            component = GetComponent(type);
            return !ReferenceEquals(component, null);
        }

        public T[] GetComponents<T>()
        {
            var result = new List<T>();
            GetComponents(result);
            return result.ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && c is T item) results.Add(item);
            }
        }

        public Component[] GetComponents(Type type)
        {
            var result = new List<Component>();
            GetComponents(type, result);
            return result.ToArray();
        }

        public void GetComponents(Type type, List<Component> results)
        {
            results.Clear();
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) results.Add(c);
            }
        }

        // Children: depth first from this object; without includeInactive only active objects are searched.
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (GameObject go in Descendants(includeInactive))
            {
                T c = go.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public Component GetComponentInChildren(Type type) => GetComponentInChildren(type, false);

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (GameObject go in Descendants(includeInactive))
            {
                Component c = go.GetComponent(type);
                if (!ReferenceEquals(c, null)) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var result = new List<T>();
            GetComponentsInChildren(includeInactive, result);
            return result.ToArray();
        }

        public void GetComponentsInChildren<T>(List<T> results) => GetComponentsInChildren(false, results);

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            foreach (GameObject go in Descendants(includeInactive))
            {
                foreach (Component c in go.m_Components)
                {
                    if (!c.m_Destroyed && c is T item) results.Add(item);
                }
            }
        }

        public Component[] GetComponentsInChildren(Type type) => GetComponentsInChildren(type, false);

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var result = new List<Component>();
            foreach (GameObject go in Descendants(includeInactive))
            {
                foreach (Component c in go.m_Components)
                {
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) result.Add(c);
                }
            }
            return result.ToArray();
        }

        // Parents: this object first, then up; without includeInactive only active objects are searched.
        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);

        public T GetComponentInParent<T>(bool includeInactive)
        {
            foreach (GameObject go in Ancestors(includeInactive))
            {
                T c = go.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public Component GetComponentInParent(Type type) => GetComponentInParent(type, false);

        public Component GetComponentInParent(Type type, bool includeInactive)
        {
            foreach (GameObject go in Ancestors(includeInactive))
            {
                Component c = go.GetComponent(type);
                if (!ReferenceEquals(c, null)) return c;
            }
            return null;
        }

        public T[] GetComponentsInParent<T>() => GetComponentsInParent<T>(false);

        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            var result = new List<T>();
            GetComponentsInParent(includeInactive, result);
            return result.ToArray();
        }

        public void GetComponentsInParent<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            foreach (GameObject go in Ancestors(includeInactive))
            {
                foreach (Component c in go.m_Components)
                {
                    if (!c.m_Destroyed && c is T item) results.Add(item);
                }
            }
        }

        public Component[] GetComponentsInParent(Type type) => GetComponentsInParent(type, false);

        public Component[] GetComponentsInParent(Type type, bool includeInactive)
        {
            var result = new List<Component>();
            foreach (GameObject go in Ancestors(includeInactive))
            {
                foreach (Component c in go.m_Components)
                {
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) result.Add(c);
                }
            }
            return result.ToArray();
        }

        List<GameObject> Descendants(bool includeInactive)
        {
            var all = new List<GameObject>();
            SceneRoots.Collect(this, all);
            if (!includeInactive) all.RemoveAll(go => !go.m_ActiveCached);
            return all;
        }

        List<GameObject> Ancestors(bool includeInactive)
        {
            var result = new List<GameObject>();
            for (Transform t = m_Transform; !ReferenceEquals(t, null); t = t.m_Parent)
            {
                if (includeInactive || t.m_GameObject.m_ActiveCached) result.Add(t.m_GameObject);
            }
            return result;
        }

        // --- Find ---

        // Active objects only; a name with '/' is a path from any object ("a/b") or from a root ("/a/b").
        public static GameObject Find(string name)
        {
            if (name == null) throw new ArgumentNullException(nameof(name));
            if (name.IndexOf('/') < 0)
            {
                foreach (GameObject go in SceneRoots.AllGameObjects())
                {
                    if (go.m_ActiveCached && go.m_Name == name) return go;
                }
                return null;
            }
            bool rooted = name.StartsWith("/", StringComparison.Ordinal);
            string[] parts = (rooted ? name.Substring(1) : name).Split('/');
            IEnumerable<GameObject> starts = rooted ? (IEnumerable<GameObject>)SceneRoots.s_Roots.ToArray() : SceneRoots.AllGameObjects();
            foreach (GameObject go in starts)
            {
                if (!go.m_ActiveCached || go.m_Name != parts[0]) continue;
                Transform found = Transform.FindPath(go.m_Transform, parts, 1, true);
                if (!ReferenceEquals(found, null)) return found.m_GameObject;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

        /// <summary>
        /// Any string is searched for here, and a tag no active object carries gives null, unlike
        /// Unity, which throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in SceneRoots.AllGameObjects())
            {
                if (go.m_ActiveCached && go.m_Tag == tag) return go;
            }
            return null;
        }

        /// <summary>
        /// An undefined tag gives an empty array here, whereas Unity throws for it.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var result = new List<GameObject>();
            foreach (GameObject go in SceneRoots.AllGameObjects())
            {
                if (go.m_ActiveCached && go.m_Tag == tag) result.Add(go);
            }
            return result.ToArray();
        }

        // --- Messages ---

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = Deliver(this, methodName, value);
            CheckReceiver(received, methodName, options);
        }

        public void BroadcastMessage(string methodName) => BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, object parameter) => BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            var all = new List<GameObject>();
            SceneRoots.Collect(this, all);
            bool received = false;
            foreach (GameObject go in all)
            {
                if (Deliver(go, methodName, parameter)) received = true;
            }
            CheckReceiver(received, methodName, options);
        }

        public void SendMessageUpwards(string methodName) => SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessageUpwards(string methodName, object value) => SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessageUpwards(string methodName, SendMessageOptions options) => SendMessageUpwards(methodName, null, options);

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            var chain = new List<GameObject>();
            for (Transform t = m_Transform; !ReferenceEquals(t, null); t = t.m_Parent) chain.Add(t.m_GameObject);
            bool received = false;
            foreach (GameObject go in chain)
            {
                if (Deliver(go, methodName, value)) received = true;
            }
            CheckReceiver(received, methodName, options);
        }

        // Every MonoBehaviour of an active object gets the message (disabled ones too, as in Unity).
        static bool Deliver(GameObject go, string methodName, object value)
        {
            if (go.m_Destroyed || !go.m_ActiveCached) return false;
            bool received = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.m_Destroyed && Messages.SendWithValue(mb, methodName, value)) received = true;
            }
            return received;
        }

        void CheckReceiver(bool received, string methodName, SendMessageOptions options)
        {
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!", this);
        }
    }
}
