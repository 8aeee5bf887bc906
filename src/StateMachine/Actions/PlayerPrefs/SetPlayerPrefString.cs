/*
 * Stores the string parameter under the inherited key with encyptionSecret through
 * PlayerPrefsManager.SetString, each time the state is entered.
 */
using UnityEngine;
using elbeRo.Platform;

namespace elbeRo.StateMachine.Actions.PlayerPrefs
{
    [AddComponentMenu("PlayerPrefs/PlayerPrefs: Set String")]
    public sealed class SetPlayerPrefString : AbstractPlayerPrefAction
    {
        [SerializeField]
        private Parameters.StringParameter value;


        public override void OnStateEnter()
        {
            base.OnStateEnter();
            // The write happens only on entry, so changing value while the state is active stores
            // nothing new.
            PlayerPrefsManager.SetString(key, value, encyptionSecret);
        }
    }
}
