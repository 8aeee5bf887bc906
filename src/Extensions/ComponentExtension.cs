/*
 * Adds component lookups that can reach inactive objects. With includeInactive true, each method
 * calls GetComponentsInChildren, which also searches the object itself. It then keeps only the
 * results on this component's own GameObject, or, for the children lookup, takes the first result.
 * With includeInactive false, each method simply forwards to Unity's built-in call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace elbeRo.Extensions
{
    public static class ComponentExtension
    {
        /// <summary>
        /// With includeInactive true, the first match may be on the object itself or on any
        /// descendant, in the order GetComponentsInChildren returns them.
        /// </summary>
        public static T GetComponentInChildren<T>(this Component component, bool includeInactive) where T : Component
        {
            if (!includeInactive)
            {
                return component.GetComponentInChildren<T>();
            }

            var components = component.GetComponentsInChildren<T>(includeInactive);
            // When nothing matches, default is null for a Component type.
            return components.Length > 0 ? components[0] : default;
        }
        
        public static T GetComponent<T>(this Component component, bool includeInactive) where T : Component
        {
            if (!includeInactive)
                return component.GetComponent<T>();
            
            var components = component.GetComponentsInChildren<T>(includeInactive);

            var length = components.Length;
            for (var i = 0; i < length; i++)
            {
                // Matches on children are skipped; only a match on the same GameObject is
                // returned, otherwise null.
                if (components[i].gameObject == component.gameObject)
                {
                    return components[i];
                }
            }

            return null;
        }

        public static Component GetComponent(this Component component, Type type, bool includeInactive)
        {
            if (!includeInactive)
                return component.GetComponent(type);
            
            var components = component.GetComponentsInChildren(type, includeInactive);
            
            var length = components.Length;
            for (var i = 0; i < length; i++)
            {
                if (components[i].gameObject == component.gameObject)
                {
                    return components[i];
                }
            }

            return null;
        }

        public static T[] GetComponents<T>(this Component component, bool includeInactive) where T : Component
        {
            T[] components;
            var list = new List<T>();
            
            if (!includeInactive)
            {
                components = component.GetComponents<T>();
            }
            else
            {
                // Uses the same filter as GetComponent but collects every match into a new array.
                var allComponents = component.GetComponentsInChildren<T>(includeInactive);

                var length = allComponents.Length;
                for (var i = 0; i < length; i++)
                {
                    if (allComponents[i].gameObject == component.gameObject)
                    {
                        list.Add(allComponents[i]);
                    }
                }

                components = list.ToArray();
            }
            
            return components;
        }

        /// <summary>
        /// A shared scratch list reused by every call of the Type overload. It is cleared on entry
        /// and copied out with ToArray, so callers never hold the list itself.
        /// </summary>
        private static List<Component> cachedComponentList = new List<Component>();
        
        public static Component[] GetComponents(this Component component, Type type, bool includeInactive)
        {
            cachedComponentList.Clear();
            
            if (!includeInactive)
            {
                return component.GetComponents(type);
            }
            
            var components = component.GetComponentsInChildren(type, true);
            
            var length = components.Length;
            for (var i = 0; i < length; i++)
            {
                if (components[i].gameObject == component.gameObject)
                {
                    cachedComponentList.Add(components[i]);
                }
            }

            return cachedComponentList.ToArray();
        }
    }
}
