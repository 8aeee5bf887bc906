/*
 * Callers attach through Get and assign the public delegate fields. Each pointer handler hands the
 * listener's own GameObject to the matching delegate through Raise, and the PointerEventData is
 * not passed on.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace elbeRo.UI.UGUI
{
    /// <summary>
    /// Passes the event system's pointer events on to delegates that get the GameObject; while not
    /// interactable, the events are dropped.
    /// </summary>
    public class UGUIEventListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        public delegate void VoidDelegate(GameObject go);

        /// <summary>
        /// Plain delegate fields: assigning with = replaces earlier handlers, while += chains them;
        /// unset fields stay null and are skipped.
        /// </summary>
        public VoidDelegate onPointerClick;
        public VoidDelegate onPointerDown;
        public VoidDelegate onPointerUp;
        public VoidDelegate onPointerEnter;
        public VoidDelegate onPointerExit;

        /// <summary>
        /// Checked at the moment an event arrives; events during false are lost, not queued for
        /// later.
        /// </summary>
        public bool Interactable = true;

        /// <summary>
        /// The listener on the GameObject, added when it has none.
        /// </summary>
        public static UGUIEventListener Get(GameObject go)
        {
            UGUIEventListener listener = go.GetComponent<UGUIEventListener>();
            // Uses Unity's bool conversion, so a destroyed listener also counts as missing and a
            // new one is added.
            if (!listener)
            {
                listener = go.AddComponent<UGUIEventListener>();
            }
            return listener;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            Raise(onPointerClick);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            Raise(onPointerDown);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            Raise(onPointerUp);
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            Raise(onPointerEnter);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            Raise(onPointerExit);
        }

        /// <summary>
        /// All five handlers share this one gate, so a change to the check affects every pointer
        /// event.
        /// </summary>
        private void Raise(VoidDelegate handler)
        {
            if (Interactable && handler != null)
            {
                handler(gameObject);
            }
        }
    }
}
