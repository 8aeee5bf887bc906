// Part of the plain stand-in for Unity's engine API: Renderer (smallest version for the UI; the rendering stand-in owns this
// type): its sorting.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }
}
