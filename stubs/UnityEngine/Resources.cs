// Part of the plain stand-in for Unity's engine API: Resources (the loaded assets).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class Resources
    {
        // The assets and scene objects that are loaded now.
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            List<T> result = new List<T>();
            foreach (ScriptableObject asset in ScriptableObject.s_Loaded)
            {
                if (asset is T found && !asset.m_Destroyed) result.Add(found);
            }
            foreach (Object sceneObject in Object.FindObjectsOfType(typeof(T)))
            {
                result.Add((T)sceneObject);
            }
            return result.ToArray();
        }
    }
}
