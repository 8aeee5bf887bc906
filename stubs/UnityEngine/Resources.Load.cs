// Part of the plain stand-in for Unity's engine API: Resources.Load, reading Resources/<path>.json (shipped with the main code) into a new asset.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static partial class Resources
    {
        // The JSON object's members set the asset's serialized fields by name; a member for a field holding an asset
        // is that asset's own JSON object. Returns null when there is no such resource.
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file)) return null;
            using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(file)))
            {
                Object asset = (Object)ReadValue(document.RootElement, systemTypeInstance);
                asset.name = Path.GetFileName(path);
                return asset;
            }
        }

        static object ReadValue(JsonElement json, Type type)
        {
            if (json.ValueKind == JsonValueKind.Null) return null;
            if (type.IsEnum) return json.ValueKind == JsonValueKind.String ? Enum.Parse(type, json.GetString()) : Enum.ToObject(type, json.GetInt64());
            if (type.IsPrimitive || type == typeof(string)) return json.Deserialize(type);
            if (type.IsArray || typeof(IList).IsAssignableFrom(type))
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                IList list = type.IsArray ? Array.CreateInstance(element, json.GetArrayLength()) : (IList)Activator.CreateInstance(type);
                int i = 0;
                foreach (JsonElement item in json.EnumerateArray())
                {
                    if (type.IsArray) list[i++] = ReadValue(item, element);
                    else list.Add(ReadValue(item, element));
                }
                return list;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                // Fields are read before Awake and OnEnable, as when Unity loads the asset.
                var asset = (ScriptableObject)Serializer.CreateInstance(type);
                Serializer.FillNulls(asset);
                ReadFields(json, asset);
                asset.EngineCreated();
                return asset;
            }
            object value = Serializer.CreateInstance(type);
            Serializer.FillNulls(value);
            ReadFields(json, value);
            return value;
        }

        static void ReadFields(JsonElement json, object target)
        {
            foreach (FieldInfo field in Serializer.SerializedFields(target.GetType()))
            {
                if (json.TryGetProperty(field.Name, out JsonElement member)) field.SetValue(target, ReadValue(member, field.FieldType));
            }
        }
    }
}
