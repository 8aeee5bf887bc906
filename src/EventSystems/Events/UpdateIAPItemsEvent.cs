namespace elbeRo.EventSystems.Events
{
    /// <summary>
    /// Is called whenever in-app purchase items has been updated.
    /// </summary>
    public class UpdateIAPItemsEvent : GameEvent
    {
        #region konstruktor
        public UpdateIAPItemsEvent()
        {
        }
        #endregion konstruktor
    }
}
