// Part of the plain stand-in for Unity's engine API: Shader (the renderer's shaders by name, property ids and
// global properties).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed partial class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> s_PropertyIds = new Dictionary<string, int>();
        static readonly Dictionary<string, Texture> s_GlobalTextures = new Dictionary<string, Texture>();

        // Shaders are the renderer's assets: any name answers with the one shader object of that name.
        public static Shader Find(string name)
        {
            if (!s_Shaders.TryGetValue(name, out Shader shader)) s_Shaders[name] = shader = new Shader { name = name };
            return shader;
        }

        public static int PropertyToID(string name)
        {
            if (!s_PropertyIds.TryGetValue(name, out int id)) s_PropertyIds[name] = id = s_PropertyIds.Count + 1;
            return id;
        }

        public static void SetGlobalTexture(string name, Texture value) => s_GlobalTextures[name] = value;

        public static Texture GetGlobalTexture(string name) => s_GlobalTextures.TryGetValue(name, out Texture value) ? value : null;

        internal static void ResetAll()
        {
            s_Shaders.Clear();
            s_GlobalTextures.Clear();
        }
    }
}
