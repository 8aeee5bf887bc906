// Part of the plain stand-in for Unity's engine API: Material (smallest version for the UI; the rendering stand-in owns this type).
namespace UnityEngine
{
    public class Material : Object
    {
        public Shader shader { get; set; }

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader ? shader.name : string.Empty;
        }
    }
}
