namespace elbeRo.EventSystems.Events
{
    /// <summary>
    /// Called whenever the application is set to be quit.
    /// </summary>
    public class ApplicationQuitEvent : GameEvent
    {
        #region konstruktor
        public ApplicationQuitEvent()
        {
        }
        #endregion konstruktor
    }
}
