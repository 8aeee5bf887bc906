/*
 * Sends an event of type T taken from ObjectPoolManager, with the optional initializer passed
 * along, through EventSystem.SendEvent, which returns it to the pool afterwards.
 */
using System;
using elbeRo.EventSystems.Events;
using elbeRo.Pooling;

namespace elbeRo.EventSystems
{
    public static class EventSystemExtensions
    {
        public static void SendEvent<T>(this EventSystem es, Action<T> initializer = null) where T : IEvent, new()
        {
            es.SendEvent(ObjectPoolManager.CreateObject(initializer));
        }
    }
}
