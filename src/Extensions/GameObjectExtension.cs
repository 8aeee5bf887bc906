using System;
using elbeRo.Physics;
using UnityEngine;

namespace elbeRo.Extensions
{
    public static class GameObjectExtension
    {
        // Depth first search below the object (the object itself is not compared).
        // Returns null if no child has the name.
        public static GameObject FindChildWithName(this GameObject gameObject, string name, StringComparison comparison)
        {
            foreach (Transform child in gameObject.transform)
            {
                if (string.Equals(child.name, name, comparison))
                    return child.gameObject;
                GameObject result = child.gameObject.FindChildWithName(name, comparison);
                if (result != null)
                    return result;
            }
            return null;
        }

        // The center of the bounds of the enabled colliders (3D and 2D) on the object and its
        // children; the object's position when it has none.
        public static Vector3 GetWorldCenter(this GameObject gameObject)
        {
            bool found = false;
            Bounds bounds = new Bounds(gameObject.transform.position, Vector3.zero);
            foreach (Collider collider in gameObject.GetComponentsInChildren<Collider>())
            {
                if (!collider.enabled)
                    continue;
                if (found) bounds.Encapsulate(collider.bounds);
                else bounds = collider.bounds;
                found = true;
            }
            foreach (Collider2D collider in gameObject.GetComponentsInChildren<Collider2D>())
            {
                if (!collider.enabled)
                    continue;
                if (found) bounds.Encapsulate(collider.bounds);
                else bounds = collider.bounds;
                found = true;
            }
            return bounds.center;
        }

        // Before the object goes inactive, the objects below it get "OnParentBeingDestroyed" (as
        // GameObjectPool sends it), so pooled children can leave first.
        public static void SetActiveAndNotifyChildren(this GameObject gameObject, bool active)
        {
            if (!active && gameObject.activeInHierarchy)
            {
                foreach (Transform child in gameObject.transform)
                {
                    child.gameObject.BroadcastMessage("OnParentBeingDestroyed", gameObject, SendMessageOptions.DontRequireReceiver);
                }
            }
            gameObject.SetActive(active);
        }

        // Turns the object's collision and trigger listeners on or off.
        public static void SetInteractable(this GameObject gameObject, bool interactable)
        {
            ColliderEventListener.Get(gameObject).Interactable = interactable;
            Collider2DEventListener.Get(gameObject).Interactable = interactable;
        }

        public static void SetLayer(this GameObject gameObject, int layer, bool includeChildren)
        {
            gameObject.layer = layer;
            if (includeChildren)
            {
                foreach (Transform child in gameObject.transform)
                {
                    child.gameObject.SetLayer(layer, true);
                }
            }
        }

        public static bool IsActive(this GameObject gameObject)
        {
            return gameObject.activeSelf;
        }
    }
}
