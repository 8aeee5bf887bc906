// Part of the plain stand-in for Unity's engine API: IPointerDownHandler, called by the event system on the components of the object under the pointer.
namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}
