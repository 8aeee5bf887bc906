// Part of the plain stand-in for Unity's engine API: IPointerExitHandler, called by the event system on the components of the object under the pointer.
namespace UnityEngine.EventSystems
{
    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}
