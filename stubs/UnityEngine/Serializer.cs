// Part of the plain stand-in for Unity's engine API: the serializer's part (which fields Unity keeps, deep copies, null filling).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

// [NonSerialized] and [Serializable] are read through the runtime's flags for them.
#pragma warning disable SYSLIB0050

namespace UnityEngine
{
    internal static class Serializer
    {
        // Unity stops nesting [Serializable] classes at this depth.
        const int MaxDepth = 10;

        static readonly Assembly s_Engine = typeof(Object).Assembly;

        // The stand-in's own bookkeeping lives on these; their fields are never serialized.
        static readonly HashSet<Type> s_EngineBases = new HashSet<Type>
        {
            typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour),
            typeof(ScriptableObject), typeof(GameObject), typeof(Transform)
        };

        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        internal static object CreateInstance(Type type)
        {
            try
            {
                return Activator.CreateInstance(type, true);
            }
            catch (MissingMethodException)
            {
                return RuntimeHelpers.GetUninitializedObject(type);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return RuntimeHelpers.GetUninitializedObject(type);
            }
        }

        // The serialized fields of a type, base classes first.
        internal static FieldInfo[] SerializedFields(Type type)
        {
            lock (s_Fields)
            {
                if (s_Fields.TryGetValue(type, out FieldInfo[] cached)) return cached;
                var chain = new List<Type>();
                for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType) && !s_EngineBases.Contains(t); t = t.BaseType)
                    chain.Add(t);
                chain.Reverse();
                var fields = new List<FieldInfo>();
                foreach (Type t in chain)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (IsSerializedField(f)) fields.Add(f);
                    }
                }
                FieldInfo[] result = fields.ToArray();
                s_Fields[type] = result;
                return result;
            }
        }

        static bool IsSerializedField(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            // The stand-in's own types keep all their state.
            if (f.DeclaringType.Assembly == s_Engine) return true;
            // A [SerializeReference] field is kept here only if its type passes the same checks as
            // a plain field. Interface, abstract and System-namespace types are therefore dropped,
            // unlike Unity, which serializes such fields by reference and polymorphically.
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true) && !f.IsDefined(typeof(SerializeReference), true)) return false;
            return IsSerializableType(f.FieldType, true);
        }

        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        static bool IsSerializableType(Type t, bool allowCollection)
        {
            if (t.IsPointer || t.IsByRef || t.ContainsGenericParameters) return false;
            if (t.IsPrimitive) return t != typeof(IntPtr) && t != typeof(UIntPtr);
            if (t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return allowCollection && t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType(), false);
            if (IsList(t)) return allowCollection && IsSerializableType(t.GetGenericArguments()[0], false);
            if (t.IsInterface || t.IsAbstract || typeof(Delegate).IsAssignableFrom(t)) return false;
            if (Nullable.GetUnderlyingType(t) != null) return false;
            string ns = t.Namespace;
            if (ns != null && (ns == "System" || ns.StartsWith("System.", StringComparison.Ordinal))) return false;
            return (t.Attributes & TypeAttributes.Serializable) != 0;
        }

        // A class the serializer stores inline (a [Serializable] class that is no Object, list or array).
        static bool IsInlineClass(Type t)
        {
            return t.IsClass && t != typeof(string) && !t.IsArray && !IsList(t) && !typeof(Object).IsAssignableFrom(t) &&
                   IsSerializableType(t, false);
        }

        // Copies the serialized fields of source into target; Object references found in map are redirected.
        // An inline class is stored as its field's declared type, so only target's fields are copied.
        internal static void CopyFields(object source, object target, Dictionary<object, object> map, int depth)
        {
            foreach (FieldInfo f in SerializedFields(target.GetType()))
            {
                f.SetValue(target, CopyValue(f.GetValue(source), f.FieldType, map, depth));
            }
        }

        static object CopyValue(object value, Type type, Dictionary<object, object> map, int depth)
        {
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (value != null && map != null && map.TryGetValue(value, out object mapped)) return mapped;
                return value;
            }
            if (type.IsPrimitive || type.IsEnum || type == typeof(string)) return value;
            if (type.IsArray)
            {
                if (type.GetArrayRank() != 1) return value;
                Type element = type.GetElementType();
                if (value == null) return Array.CreateInstance(element, 0);
                var source = (Array)value;
                Array copy = Array.CreateInstance(element, source.Length);
                for (int i = 0; i < source.Length; i++) copy.SetValue(CopyValue(source.GetValue(i), element, map, depth + 1), i);
                return copy;
            }
            if (IsList(type))
            {
                Type element = type.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(type);
                if (value != null)
                {
                    foreach (object item in (IList)value) list.Add(CopyValue(item, element, map, depth + 1));
                }
                return list;
            }
            if (type.IsValueType)
            {
                if (value == null) return Activator.CreateInstance(type);
                // value is already a boxed copy; deep-copy what it holds by reference.
                foreach (FieldInfo f in SerializedFields(type))
                {
                    Type ft = f.FieldType;
                    if (ft.IsPrimitive || ft.IsEnum || ft == typeof(string)) continue;
                    f.SetValue(value, CopyValue(f.GetValue(value), ft, map, depth + 1));
                }
                return value;
            }
            // A [SerializeReference] field of a concrete [Serializable] class takes this path like
            // any plain field: it is copied by value and given a new instance when null. Unity
            // instead leaves such a field null and keeps references shared within the object.
            if (IsInlineClass(type))
            {
                if (depth >= MaxDepth) return null;
                object instance = CreateInstance(type);
                if (value != null) CopyFields(value, instance, map, depth + 1);
                else FillNulls(instance, depth + 1);
                return instance;
            }
            // Not something Unity serializes (only reached for the stand-in's own fields): keep the reference.
            return value;
        }

        // What the serializer does to a new object: null [Serializable] class fields get an instance, null lists and arrays become empty.
        internal static void FillNulls(object target) => FillNulls(target, 0);

        static void FillNulls(object target, int depth)
        {
            foreach (FieldInfo f in SerializedFields(target.GetType()))
            {
                Type ft = f.FieldType;
                object value = f.GetValue(target);
                if (ft.IsArray && ft.GetArrayRank() == 1)
                {
                    Type element = ft.GetElementType();
                    if (value == null) f.SetValue(target, Array.CreateInstance(element, 0));
                    else if (IsInlineClass(element) && depth + 1 < MaxDepth)
                    {
                        var array = (Array)value;
                        for (int i = 0; i < array.Length; i++) array.SetValue(Filled(array.GetValue(i), element, depth + 1), i);
                    }
                }
                else if (IsList(ft))
                {
                    Type element = ft.GetGenericArguments()[0];
                    if (value == null) f.SetValue(target, Activator.CreateInstance(ft));
                    else if (IsInlineClass(element) && depth + 1 < MaxDepth)
                    {
                        var list = (IList)value;
                        for (int i = 0; i < list.Count; i++) list[i] = Filled(list[i], element, depth + 1);
                    }
                }
                else if (IsInlineClass(ft) && depth < MaxDepth)
                {
                    f.SetValue(target, Filled(value, ft, depth));
                }
            }
        }

        static object Filled(object value, Type type, int depth)
        {
            if (value == null) value = CreateInstance(type);
            FillNulls(value, depth + 1);
            return value;
        }

        // Builds a detached copy of a GameObject hierarchy (not yet in the scene, not yet active) and copies the components' fields.
        internal static GameObject CloneHierarchy(GameObject original, Dictionary<object, object> map)
        {
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject clone = CloneShell(original, null, map, pairs);
            foreach (KeyValuePair<Component, Component> pair in pairs)
            {
                CopyFields(pair.Key, pair.Value, map, 0);
            }
            return clone;
        }

        static GameObject CloneShell(GameObject original, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            Transform sourceTransform = original.m_Transform;
            var clone = new GameObject(sourceTransform.GetType(), original.m_Name);
            clone.m_Tag = original.m_Tag;
            clone.m_Layer = original.m_Layer;
            clone.m_ActiveSelf = original.m_ActiveSelf;
            clone.isStatic = original.isStatic;
            clone.hideFlags = original.hideFlags;
            map[original] = clone;

            Transform t = clone.m_Transform;
            t.m_LocalPosition = sourceTransform.m_LocalPosition;
            t.m_LocalRotation = sourceTransform.m_LocalRotation;
            t.m_LocalScale = sourceTransform.m_LocalScale;
            if (!ReferenceEquals(parent, null))
            {
                t.m_Parent = parent;
                parent.m_Children.Add(t);
            }
            map[sourceTransform] = t;
            pairs.Add(new KeyValuePair<Component, Component>(sourceTransform, t));

            foreach (Component c in original.m_Components)
            {
                if (c.m_Destroyed || ReferenceEquals(c, sourceTransform)) continue;
                var copy = (Component)CreateInstance(c.GetType());
                copy.m_GameObject = clone;
                copy.hideFlags = c.hideFlags;
                if (c is Behaviour b) ((Behaviour)copy).m_Enabled = b.m_Enabled;
                clone.m_Components.Add(copy);
                if (copy is MonoBehaviour mb) PlayerLoop.Register(mb);
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }

            foreach (Transform child in sourceTransform.m_Children)
            {
                if (!child.m_GameObject.m_Destroyed) CloneShell(child.m_GameObject, t, map, pairs);
            }
            return clone;
        }
    }
}
