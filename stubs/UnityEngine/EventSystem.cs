// Part of the plain stand-in for Unity's engine API: EventSystem, which sends input events to the UI (here the host's part does).
namespace UnityEngine.EventSystems
{
    public partial class EventSystem : UIBehaviour
    {
    }
}
