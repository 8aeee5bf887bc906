/*
 * Wires pointer events from a UGUIEventListener on the same GameObject to the base tweener's
 * StartTween and StopTween, choosing the events by the serialized trigger. Awake subscribes the
 * handlers and OnReturnedToPool removes them. Press triggers listen to both down and up, and hover
 * triggers to both enter and exit, so the matching event starts the tween and its opposite stops
 * it. A click trigger only ever starts it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using elbeRo.UI;
using elbeRo.UI.ButtonTweens;

/// <summary>
/// This class determines what pointer event should be listened in order to activate the tween.
/// </summary>	

// ReSharper disable once CheckNamespace
namespace elbeRo.UI.UGUI.ButtonTweens
{
    [AddComponentMenu("")]
    public abstract class AbstractButtonTween : AbstractButtonTweener
    {
		/// <summary>
		/// Only PointerClick, PointerDown, PointerUp, PointerEnter and PointerExit are handled; any
		/// other value leaves the component with no subscriptions.
		/// </summary>
		[SerializeField]
		protected EventTriggerType trigger = EventTriggerType.PointerDown;

		protected AbstractButtonTween()
		{
		}

		protected override void Awake()
		{
            base.Awake();
            
            UGUIEventListener listener = UGUIEventListener.Get(gameObject);
            // Removing first keeps a repeated Awake from adding a second copy of each handler;
            // removing a delegate that isn't subscribed does nothing.
            listener.onPointerClick -= HandleClick;
            listener.onPointerDown -= HandlePointerDown;
            listener.onPointerUp -= HandlePointerUp;
            listener.onPointerEnter -= HandlePointerEnter;
            listener.onPointerExit -= HandlePointerExit;

            switch ( trigger )
			{
            case EventTriggerType.PointerClick:
                listener.onPointerClick += HandleClick;
                break;
            case EventTriggerType.PointerDown:
                // For a PointerDown trigger, down calls HandlePress(true) to start and up calls
                // HandlePress(false) to stop; the PointerUp case below registers the same pair,
                // but the results swap.
                listener.onPointerUp += HandlePointerUp;
                listener.onPointerDown += HandlePointerDown;
                break;
            case EventTriggerType.PointerUp:
                listener.onPointerUp += HandlePointerUp;
                listener.onPointerDown += HandlePointerDown;
                break;
            case EventTriggerType.PointerEnter:
                listener.onPointerEnter += HandlePointerEnter;
                listener.onPointerExit += HandlePointerExit;
                break;
            case EventTriggerType.PointerExit:
                listener.onPointerEnter += HandlePointerEnter;
                listener.onPointerExit += HandlePointerExit;
                break;
			}

			
		}

		private void HandlePress(bool pressed)
		{
			if (pressed)
			{
				StartTween();
			}
			else
			{
				StopTween();
			}
		}

		private void HandleHover(bool hovered) {
			if ( hovered ) {
				StartTween();
			} else {
				StopTween();
			}
		}

        private void HandlePointerDown(GameObject go)
        {
            this.HandlePress(this.trigger == EventTriggerType.PointerDown);
        }

        private void HandlePointerUp(GameObject go)
        {
            this.HandlePress(this.trigger == EventTriggerType.PointerUp);
        }

        private void HandlePointerEnter(GameObject go)
        {
            this.HandleHover(this.trigger == EventTriggerType.PointerEnter);
        }

        private void HandlePointerExit(GameObject go)
        {
            this.HandleHover(this.trigger == EventTriggerType.PointerExit);
        }

        private void HandleClick(GameObject go)
        {
            this.StartTween();
        }

		protected override void OnReturnedToPool()
		{
			base.OnReturnedToPool();
            // Drops every subscription so a pooled instance no longer starts or stops its tween on
            // pointer events.
            UGUIEventListener listener = UGUIEventListener.Get(gameObject);
            listener.onPointerClick -= HandleClick;
            listener.onPointerDown -= HandlePointerDown;
            listener.onPointerUp -= HandlePointerUp;
            listener.onPointerEnter -= HandlePointerEnter;
            listener.onPointerExit -= HandlePointerExit;
        }

    }

}
