// Part of the plain stand-in for Unity's engine API: Graphic, a UI element drawn in its colour.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract partial class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }
}
