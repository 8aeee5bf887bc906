// Part of the plain stand-in for Unity's engine API: finding and calling messages (Awake, Update, SendMessage...) by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo[]> s_Cache = new Dictionary<(Type, string), MethodInfo[]>();

        static readonly HashSet<Type> s_Stop = new HashSet<Type>
        {
            typeof(object), typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(ScriptableObject)
        };

        // The methods of that name on the most-derived class that declares one (private ones too).
        internal static MethodInfo[] FindAll(Type type, string name)
        {
            lock (s_Cache)
            {
                if (s_Cache.TryGetValue((type, name), out MethodInfo[] cached)) return cached;
                MethodInfo[] result = Array.Empty<MethodInfo>();
                for (Type t = type; t != null && !s_Stop.Contains(t); t = t.BaseType)
                {
                    var found = new List<MethodInfo>();
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == name && !m.ContainsGenericParameters) found.Add(m);
                    }
                    if (found.Count > 0)
                    {
                        result = found.ToArray();
                        break;
                    }
                }
                s_Cache[(type, name)] = result;
                return result;
            }
        }

        internal static MethodInfo FindNoArgs(Type type, string name)
        {
            foreach (MethodInfo m in FindAll(type, name))
            {
                if (m.GetParameters().Length == 0) return m;
            }
            return null;
        }

        // Sends a parameterless message; false if the receiver has no such method.
        internal static bool Send(object target, string name)
        {
            MethodInfo m = FindNoArgs(target.GetType(), name);
            if (m == null) return false;
            Call(target, m, null);
            return true;
        }

        // SendMessage's rule: pass the value to a one-parameter method that takes it, else call a parameterless one.
        internal static bool SendWithValue(object target, string name, object value)
        {
            MethodInfo[] methods = FindAll(target.GetType(), name);
            if (methods.Length == 0) return false;
            foreach (MethodInfo m in methods)
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && Accepts(ps[0].ParameterType, value))
                {
                    Call(target, m, new[] { value ?? DefaultOf(ps[0].ParameterType) });
                    return true;
                }
            }
            foreach (MethodInfo m in methods)
            {
                if (m.GetParameters().Length == 0)
                {
                    Call(target, m, null);
                    return true;
                }
            }
            Debug.LogError("Failed to call function " + name + " of class " + target.GetType().Name +
                           ": no overload takes a parameter of type " + (value == null ? "null" : value.GetType().Name) + ".");
            return true;
        }

        static bool Accepts(Type parameterType, object value)
        {
            if (value == null) return true;
            return parameterType.IsInstanceOfType(value);
        }

        static object DefaultOf(Type t) => t.IsValueType ? Activator.CreateInstance(t) : null;

        // Calls the method; an exception is logged as Unity does and the caller goes on.
        // A message that returns IEnumerator on a MonoBehaviour (e.g. IEnumerator Start) runs as a coroutine.
        internal static object Call(object target, MethodInfo m, object[] args)
        {
            object result;
            try
            {
                result = m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, target as Object);
                return null;
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e, target as Object);
                return null;
            }
            if (result is IEnumerator routine && typeof(IEnumerator).IsAssignableFrom(m.ReturnType) && target is MonoBehaviour behaviour)
            {
                behaviour.StartCoroutine(routine);
            }
            return result;
        }
    }
}
