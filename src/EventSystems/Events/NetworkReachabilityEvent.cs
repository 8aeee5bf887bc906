/*
 * A pooled event that carries Unity's current NetworkReachability value.
 */
namespace elbeRo.EventSystems.Events
{
    using UnityEngine;

    /// <summary>
    /// Called whenever the network reachability changes.
    /// </summary>
    public class NetworkReachabilityEvent : GameEvent
    {
        #region konstruktor
        public NetworkReachabilityEvent()
        {
        }
        #endregion konstruktor

        #region properties
        public NetworkReachability Reachability { get; set; }
        #endregion properties

        #region methods
        /// <summary>
        /// Resets to NotReachable, the enum's zero member and the same value a new instance starts
        /// with. A reused event then never shows reachability left over from its last use.
        /// </summary>
        public override void OnReturnedToPool()
        {
            base.OnReturnedToPool();
            this.Reachability = NetworkReachability.NotReachable;
        }
        #endregion methods
    }
}
