/*
 * Stores the float parameter under the inherited key with encyptionSecret through
 * PlayerPrefsManager.SetFloat, each time the state is entered.
 */
using UnityEngine;
using elbeRo.Platform;

namespace elbeRo.StateMachine.Actions.PlayerPrefs
{
    [AddComponentMenu("PlayerPrefs/PlayerPrefs: Set Float")]
    public sealed class SetPlayerPrefFloat : AbstractPlayerPrefAction
    {
        [SerializeField]
        private Parameters.FloatParameter value;


        public override void OnStateEnter()
        {
            base.OnStateEnter();
            // The write happens only on entry, so changing value while the state is active stores
            // nothing new.
            PlayerPrefsManager.SetFloat(key, value, encyptionSecret);
        }
    }
}
