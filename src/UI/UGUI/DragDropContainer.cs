/*
 * Accepts any UGUI drop on this object by reparenting the dragged GameObject under it; subclasses
 * can override acceptance or the reparenting.
 */
using elbeRo.General;
using UnityEngine;
using UnityEngine.EventSystems;

namespace elbeRo.UI.UGUI
{
    [AddComponentMenu("elbeRo/UI/UGUI/UGUI: Drag Drop Container")]
    public class DragDropContainer : CachedMonoBehaviour, IDropHandler
    {
        void IDropHandler.OnDrop(PointerEventData eventData)
        {
            if (IsAcceptingDrop(eventData.pointerDrag))
            {
                AcceptDrop(eventData.pointerDrag);
            }
        }

        protected virtual bool IsAcceptingDrop(GameObject dragDropItem)
        {
            return true;
        }

        protected virtual void AcceptDrop(GameObject dragDropItem)
        {
            // SetParent without a second argument keeps the item's world position, so it doesn't
            // jump when reparented.
            dragDropItem.transform.SetParent(cachedTransform);
        }
    }
}
