// Part of the plain stand-in for Unity's engine API: IPointerEnterHandler, called by the event system on the components of the object under the pointer.
namespace UnityEngine.EventSystems
{
    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }
}
