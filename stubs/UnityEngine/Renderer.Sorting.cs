// Part of the plain stand-in for Unity's engine API: the sorting layer a Renderer is drawn in.
namespace UnityEngine
{
    public partial class Renderer
    {
        public string sortingLayerName { get; set; } = "Default";
    }
}
