// Part of the plain stand-in for Unity's engine API: IPointerUpHandler, called by the event system on the components of the object under the pointer.
namespace UnityEngine.EventSystems
{
    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
