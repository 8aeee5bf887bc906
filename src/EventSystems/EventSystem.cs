/*
 * Routes events to listeners by their exact runtime type. AddListener and RemoveListener keep one
 * multicast delegate per event type. SendEvent invokes that delegate and then hands the event back
 * to ObjectPoolManager, so a listener must not keep the event after its call returns.
 */
using System;
using System.Collections.Generic;
using elbeRo.EventSystems.Events;
using elbeRo.Pooling;
using elbeRo.Singleton;
using UnityEngine;


namespace elbeRo.EventSystems
{
    public class EventSystem : AbstractSingleton<EventSystem>
    {
        /// <summary>
        /// One combined delegate per event type; a key exists only while at least one listener is
        /// attached.
        /// </summary>
        private Dictionary<Type, Delegate> delegates = new Dictionary<Type, Delegate>();

        public void AddListener<T>(EventDelegate<T> del) where T : IEvent
        {
            if (delegates.ContainsKey(typeof(T)))
            {
                var tempDel = delegates[typeof(T)];
                delegates[typeof(T)] = Delegate.Combine(tempDel, del);
            }
            else
            {
                delegates[typeof(T)] = del;
            }
        }


        public void RemoveListener<T>(EventDelegate<T> del) where T : IEvent
        {
            if (delegates.ContainsKey(typeof(T)))
            {
                var tempDel = Delegate.Remove(delegates[typeof(T)], del);

                if (tempDel == null)
                {
                    // Delegate.Remove yields null once the last listener is gone, so the key is
                    // dropped instead of holding null.
                    delegates.Remove(typeof(T));
                }
                else
                {
                    delegates[typeof(T)] = tempDel;
                }
            }
        }


        public void SendEvent(IEvent e)
        {
            if (e == null)
            {
                Debug.Log("Invalid event argument: null");
                return;
            }

            // The lookup uses the runtime type, so a listener added for a base type or interface
            // never receives derived events.
            if (delegates.ContainsKey(e.GetType()))
            {
                delegates[e.GetType()].DynamicInvoke(e);
            }

            ObjectPoolManager.ReturnObject(e);
        }

        public delegate void EventDelegate<T>(T e) where T : IEvent;
    }
}
