namespace elbeRo.EventSystems.Events
{
    /// <summary>
    /// Is called whenever the resolution of the game changes.
    /// </summary>
    public class ResolutionEvent : GameEvent
    {
        #region konstruktor
        public ResolutionEvent()
        {
        }
        #endregion konstruktor
    }
}
