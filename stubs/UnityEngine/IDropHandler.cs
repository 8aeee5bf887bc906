// Part of the plain stand-in for Unity's engine API: IDropHandler, called by the event system on the object a drag ends over.
namespace UnityEngine.EventSystems
{
    public interface IDropHandler : IEventSystemHandler
    {
        void OnDrop(PointerEventData eventData);
    }
}
