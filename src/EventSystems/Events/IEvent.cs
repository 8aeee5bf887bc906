namespace elbeRo.EventSystems.Events
{
    using elbeRo.Pooling;

    /// <summary>
    /// An event the EventSystem routes to its listeners by type. Events are taken from and handed back
    /// to the ObjectPoolManager, so each one is a pool object.
    /// </summary>
    public interface IEvent : IPoolObject
    {
    }
}
