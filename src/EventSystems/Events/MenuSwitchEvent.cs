/*
 * A pooled event that carries the menu being switched to and the menu it replaced.
 */
namespace elbeRo.EventSystems.Events
{
    using elbeRo.UI.Window;

    /// <summary>
    /// Called whenever a menu switch has taken place.
    /// </summary>
    public class MenuSwitchEvent : GameEvent
    {
        #region konstruktor
        public MenuSwitchEvent()
        {
        }
        #endregion konstruktor

        #region properties
        public Menu PreviousMenu { get; set; }
        public Menu Menu { get; set; }
        #endregion properties

        #region methods
        /// <summary>
        /// Clears both menu references when the event goes back to the pool. Without this, the pool
        /// would keep old Menu objects referenced and a reused event would report stale menus.
        /// </summary>
        public override void OnReturnedToPool()
        {
            base.OnReturnedToPool();
            this.Menu = null;
            this.PreviousMenu = null;
        }
        #endregion methods
    }
}
