namespace elbeRo.EventSystems.Events
{
    using elbeRo.Pooling;

    /// <summary>
    /// Base abstract game event class. All game events needs to inherit from this.
    /// </summary>
    public abstract class GameEvent : IEvent, IPoolObject
    {
        #region konstruktor
        protected GameEvent()
        {
        }
        #endregion konstruktor

        #region methods
        public virtual void OnReturnedToPool()
        {
        }
        #endregion methods
    }
}
