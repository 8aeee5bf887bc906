// Part of the plain stand-in for Unity's engine API: Texture (smallest version for the UI; the rendering stand-in owns this type).
namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }
}
