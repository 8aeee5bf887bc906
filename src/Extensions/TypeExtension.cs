using System;
using System.Collections.Generic;
using System.Reflection;

namespace elbeRo.Extensions
{
    /// <summary>
    /// Extension class for Type
    /// </summary>
    public static class TypeExtension
    {
        /// <summary>
        /// Returns the fields of the type and of all its base types whose field type derives from T.
        /// </summary>
        public static FieldInfo[] GetAllFields<T>(this Type type, BindingFlags bindingFlags)
        {
            List<FieldInfo> result = new List<FieldInfo>();
            for (Type current = type; current != null; current = current.BaseType)
            {
                FieldInfo[] fields = current.GetFields(bindingFlags | BindingFlags.DeclaredOnly);
                for (int i = 0; i < fields.Length; i++)
                {
                    if (typeof(T).IsAssignableFrom(fields[i].FieldType))
                    {
                        result.Add(fields[i]);
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// True for types that [Serializable] or [DataContract] mark for serialization.
        /// </summary>
        public static bool IsSerializable(Type type)
        {
            return type.IsSerializable || Attribute.IsDefined(type, typeof(System.Runtime.Serialization.DataContractAttribute));
        }
    }
}
