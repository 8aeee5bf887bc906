/*
 * A pooled event that reports whether the game is paused.
 */
namespace elbeRo.EventSystems.Events
{
    /// <summary>
    /// Called whenever the game is paused or unpaused.
    /// </summary>
    public class GamePauseEvent : GameEvent
    {
        #region konstruktor
        public GamePauseEvent()
        {
        }
        #endregion konstruktor

        #region properties
        public bool Paused { get; set; }
        #endregion properties

        #region methods
        /// <summary>
        /// Resets Paused to false so that a reused instance does not report the pause state of its
        /// previous use.
        /// </summary>
        public override void OnReturnedToPool()
        {
            base.OnReturnedToPool();
            this.Paused = false;
        }
        #endregion methods
    }
}
