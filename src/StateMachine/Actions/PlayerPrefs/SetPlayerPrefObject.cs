/*
 * Stores the object held by an instance parameter under the inherited key with encyptionSecret
 * through PlayerPrefsManager.SetObject, each time the state is entered.
 */
using UnityEngine;
using elbeRo.Platform;

namespace elbeRo.StateMachine.Actions.PlayerPrefs
{
    [AddComponentMenu("PlayerPrefs/PlayerPrefs: Set Object")]
    public sealed class SetPlayerPrefObject : AbstractPlayerPrefAction
    {
        [SerializeField]
        private Parameters.InstanceParameter value;


        public override void OnStateEnter()
        {
            base.OnStateEnter();
            // value is unwrapped with .Value before the call, and the write runs only on entry.
            PlayerPrefsManager.SetObject(key, value.Value, encyptionSecret);
        }
    }
}
