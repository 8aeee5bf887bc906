// Part of the plain stand-in for Unity's engine API: the one scene, as the list of its live root GameObjects.
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class SceneRoots
    {
        internal static readonly List<GameObject> s_Roots = new List<GameObject>();

        internal static void Add(GameObject go)
        {
            if (!s_Roots.Contains(go)) s_Roots.Add(go);
        }

        internal static void Remove(GameObject go) => s_Roots.Remove(go);

        // Every GameObject of the scene, depth first in hierarchy order (a snapshot).
        internal static List<GameObject> AllGameObjects()
        {
            var result = new List<GameObject>();
            foreach (GameObject root in s_Roots.ToArray()) Collect(root, result);
            return result;
        }

        internal static void Collect(GameObject go, List<GameObject> result)
        {
            result.Add(go);
            foreach (Transform child in go.m_Transform.m_Children) Collect(child.m_GameObject, result);
        }
    }
}
