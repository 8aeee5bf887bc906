/*
 * Passes only when Application.internetReachability exactly equals the chosen NetworkReachability
 * value. With the default local-area setting, a carrier-data connection or no connection makes it
 * fail.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Application
{
    [AddComponentMenu("Application/Application: Is Internet Reachable")]
    public sealed class IsInternetReachable : SerializedCondition, IStateMachineCondition
    {
        [SerializeField]
        private NetworkReachability reachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        public override bool Validate()
        {
            return UnityEngine.Application.internetReachability == reachability;
        }
    }
}
