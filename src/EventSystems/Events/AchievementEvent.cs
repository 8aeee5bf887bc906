namespace elbeRo.EventSystems.Events
{
    /// <summary>
    /// Called whenever an achievement has been fulfilled (or set to not be completed).
    /// </summary>
    public class AchievementEvent : GameEvent
    {
        #region konstruktor
        public AchievementEvent()
        {
        }
        #endregion konstruktor

        #region properties
        public string AchievementId { get; set; }
        public bool Completed { get; set; }
        public bool ShouldDisplayNotification { get; set; }
        #endregion properties

        #region methods
        public override void OnReturnedToPool()
        {
            base.OnReturnedToPool();
            this.AchievementId = null;
            this.ShouldDisplayNotification = false;
            this.Completed = false;
        }
        #endregion methods
    }
}
