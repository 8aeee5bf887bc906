/*
 * A pooled event that names the player pref key that changed.
 */
namespace elbeRo.EventSystems.Events
{
    /// <summary>
    /// Called whenever a player pref has been changed.
    /// </summary>
    public class PlayerPrefsEvent : GameEvent
    {
        #region konstruktor
        public PlayerPrefsEvent()
        {
        }
        #endregion konstruktor

        #region properties
        public string Key { get; set; }
        #endregion properties

        #region methods
        /// <summary>
        /// Clears Key so that a pooled instance reused later does not report the key from its
        /// previous use.
        /// </summary>
        public override void OnReturnedToPool()
        {
            base.OnReturnedToPool();
            this.Key = null;
        }
        #endregion methods
    }
}
