// Part of the plain stand-in for Unity's engine API: IPointerClickHandler, called by the event system on the components of the object under the pointer.
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
