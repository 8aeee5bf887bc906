// Part of the plain stand-in for Unity's engine API: UIBehaviour, the base of the UI components.
namespace UnityEngine.EventSystems
{
    public abstract partial class UIBehaviour : MonoBehaviour
    {
    }
}
