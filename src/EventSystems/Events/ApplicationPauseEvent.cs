namespace elbeRo.EventSystems.Events
{
    /// <summary>
    /// Called whenever the application is paused or unpaused.
    /// </summary>
    public class ApplicationPauseEvent : GameEvent
    {
        #region konstruktor
        public ApplicationPauseEvent()
        {
        }
        #endregion konstruktor

        #region properties
        public bool IsPaused { get; set; }
        #endregion properties
    }
}
