// Part of the plain stand-in for Unity's engine API: global float and vector shader properties.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed partial class Shader
    {
        static readonly Dictionary<string, float> s_GlobalFloats = new Dictionary<string, float>();
        static readonly Dictionary<string, Vector4> s_GlobalVectors = new Dictionary<string, Vector4>();

        public static void SetGlobalFloat(string name, float value) => s_GlobalFloats[name] = value;
        public static void SetGlobalVector(string name, Vector4 value) => s_GlobalVectors[name] = value;

        public static Vector4 GetGlobalVector(string name) => s_GlobalVectors.TryGetValue(name, out Vector4 value) ? value : Vector4.zero;
    }
}
