// Part of the plain stand-in for Unity's engine API: the object a pointer drags, as the event system sets it.
namespace UnityEngine.EventSystems
{
    public partial class PointerEventData
    {
        public GameObject pointerDrag { get; set; }
    }
}
