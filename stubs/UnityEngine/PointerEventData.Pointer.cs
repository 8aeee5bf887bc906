// Part of the plain stand-in for Unity's engine API: PointerEventData's position, its change since the last frame,
// the object under the pointer and the camera of the press (null over an overlay canvas). The input module sets
// position and delta; the host's part, which stands in for the UI raycasters, sets the other two.
namespace UnityEngine.EventSystems
{
    public partial class PointerEventData
    {
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public GameObject pointerEnter { get; set; }
        public Camera pressEventCamera { get; set; }
    }
}
