// Part of the plain stand-in for Unity's engine API: BaseEventData, the data of an event system event.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }
}
