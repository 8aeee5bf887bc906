// Part of the plain stand-in for Unity's engine API: Canvas, the root of a UI: its sorting and the camera it is drawn for.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
        public Camera worldCamera { get; set; }
    }
}
