// Part of the plain stand-in for Unity's engine API: PointerEventData, the data of a pointer event.
namespace UnityEngine.EventSystems
{
    public partial class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }
    }
}
