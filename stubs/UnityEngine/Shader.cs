// Part of the plain stand-in for Unity's engine API: Shader (smallest version for the UI; the rendering stand-in owns this
// type): shaders by name and global properties.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, object> s_Globals = new Dictionary<string, object>();

        // Shaders are the renderer's assets: any name answers with the one shader object of that name.
        public static Shader Find(string name)
        {
            if (!s_Shaders.TryGetValue(name, out Shader shader)) s_Shaders[name] = shader = new Shader { name = name };
            return shader;
        }

        public static void SetGlobalFloat(string name, float value) => s_Globals[name] = value;
        public static void SetGlobalVector(string name, Vector4 value) => s_Globals[name] = value;
        public static void SetGlobalTexture(string name, Texture value) => s_Globals[name] = value;

        public static Vector4 GetGlobalVector(string name) => s_Globals.TryGetValue(name, out object value) ? (Vector4)value : Vector4.zero;
    }
}
