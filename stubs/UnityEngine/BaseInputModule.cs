// Part of the plain stand-in for Unity's engine API: BaseInputModule, an input module whose EventSystem lets it
// process the input each frame.
namespace UnityEngine.EventSystems
{
    public abstract class BaseInputModule : UIBehaviour
    {
        public abstract void Process();
    }
}
