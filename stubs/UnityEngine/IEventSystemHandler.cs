// Part of the plain stand-in for Unity's engine API: IEventSystemHandler, the base of the event handler interfaces.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }
}
