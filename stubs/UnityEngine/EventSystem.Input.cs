// Part of the plain stand-in for Unity's engine API: EventSystem's drag threshold, and its update that lets the
// first enabled input module on its GameObject process the device's input each frame.
namespace UnityEngine.EventSystems
{
    public partial class EventSystem
    {
        public int pixelDragThreshold { get; set; } = 10;

        protected virtual void Update()
        {
            foreach (BaseInputModule module in GetComponents<BaseInputModule>())
            {
                if (module.isActiveAndEnabled)
                {
                    module.Process();
                    return;
                }
            }
        }
    }
}
