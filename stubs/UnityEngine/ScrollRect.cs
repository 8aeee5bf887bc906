// Part of the plain stand-in for Unity's engine API: ScrollRect, a UI element scrolling its content (the scrolling is the host's).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
    }
}
