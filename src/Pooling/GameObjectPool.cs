/*
 * Shared static state links the calls: prefabOfInstance records the prefab behind each instance
 * this class made, and pooled keeps, per prefab, a stack of inactive, unparented instances.
 * Instantiate pops from that stack or makes and records a new instance, ReturnToPool uses the
 * record to pick the stack, and RemoveFromPool and PreSceneLoad drop records.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace elbeRo.Pooling
{
    /// <summary>
    /// Pools instances of prefabs: Instantiate reuses an instance of the same prefab that was
    /// returned, ReturnToPool deactivates an instance for reuse (or destroys an object that no pool
    /// made). A returned object gets "OnReturnedToPool"; the objects below it get
    /// "OnParentBeingDestroyed" first, so pooled children can leave before it goes.
    /// </summary>
    public static class GameObjectPool
    {
        private static readonly Dictionary<GameObject, Stack<GameObject>> pooled = new Dictionary<GameObject, Stack<GameObject>>();
        private static readonly Dictionary<GameObject, GameObject> prefabOfInstance = new Dictionary<GameObject, GameObject>();

        public static GameObject Instantiate(GameObject prefab, Transform parent)
        {
            return Instantiate(prefab, parent, prefab.transform.position, prefab.transform.rotation);
        }

        public static GameObject Instantiate(GameObject prefab, Transform parent, Vector3 position, Quaternion rotation)
        {
            return Instantiate(prefab, parent, position, rotation, prefab.transform.localScale);
        }

        public static GameObject Instantiate(GameObject prefab, Transform parent, Vector3 position, Quaternion rotation, Vector3 scale)
        {
            GameObject instance = null;
            Stack<GameObject> stack;
            if (pooled.TryGetValue(prefab, out stack))
            {
                // Instances destroyed while pooled fail Unity's null check, so they are popped and
                // dropped until a live one turns up.
                while (!instance && stack.Count > 0)
                {
                    instance = stack.Pop();
                }
            }

            if (instance)
            {
                // Position and rotation are then set in world space; the scale set after the
                // branch is local to the new parent.
                instance.transform.SetParent(parent, false);
                instance.transform.position = position;
                instance.transform.rotation = rotation;
                instance.SetActive(true);
            }
            else
            {
                instance = Object.Instantiate(prefab, position, rotation, parent);
                prefabOfInstance[instance] = prefab;
            }
            instance.transform.localScale = scale;
            return instance;
        }

        public static void ReturnToPool(GameObject instance)
        {
            if (!instance)
            {
                return;
            }

            // Runs before the ownership check, so children are told even when the object is then
            // destroyed rather than pooled.
            NotifyChildren(instance);

            GameObject prefab;
            if (!prefabOfInstance.TryGetValue(instance, out prefab))
            {
                Object.Destroy(instance);
                return;
            }

            Stack<GameObject> stack;
            if (!pooled.TryGetValue(prefab, out stack))
            {
                stack = new Stack<GameObject>();
                pooled[prefab] = stack;
            }
            // A repeated return stops here, so no stack holds an instance twice.
            if (stack.Contains(instance))
            {
                return;
            }

            // Sent before SetActive(false), since Unity does not deliver messages to inactive
            // objects.
            instance.BroadcastMessage("OnReturnedToPool", SendMessageOptions.DontRequireReceiver);
            instance.SetActive(false);
            // Detached so that destroying the former parent does not take the pooled instance with
            // it.
            instance.transform.SetParent(null, false);
            stack.Push(instance);
        }

        public static void RemoveFromPool(GameObject instance)
        {
            GameObject prefab;
            if (instance && prefabOfInstance.TryGetValue(instance, out prefab))
            {
                prefabOfInstance.Remove(instance);
                Stack<GameObject> stack;
                if (pooled.TryGetValue(prefab, out stack))
                {
                    // Rebuilding from ToArray's top-first order reverses the remaining entries: A,
                    // B, C from top to bottom, minus B, becomes C, A.
                    pooled[prefab] = new Stack<GameObject>(stack.ToArray().Where(o => o != instance));
                }
            }
        }

        /// <summary>
        /// Called before a scene loads: the pooled instances are destroyed and forgotten.
        /// </summary>
        public static void PreSceneLoad()
        {
            foreach (Stack<GameObject> stack in pooled.Values)
            {
                foreach (GameObject instance in stack)
                {
                    if (instance)
                    {
                        Object.Destroy(instance);
                    }
                }
            }
            // Instances still active lose their record too, so returning one later destroys it.
            pooled.Clear();
            prefabOfInstance.Clear();
        }

        private static void NotifyChildren(GameObject parent)
        {
            // Copied first because receivers may leave the hierarchy during the broadcast. Only
            // direct children are listed, but BroadcastMessage reaches each one's subtree.
            List<Transform> children = new List<Transform>();
            foreach (Transform child in parent.transform)
            {
                children.Add(child);
            }
            for (int i = 0; i < children.Count; i++)
            {
                children[i].gameObject.BroadcastMessage("OnParentBeingDestroyed", parent, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
