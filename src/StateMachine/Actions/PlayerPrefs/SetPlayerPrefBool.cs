/*
 * Stores the bool parameter under the inherited key with encyptionSecret through
 * PlayerPrefsManager.SetBool, each time the state is entered.
 */
using UnityEngine;
using elbeRo.Platform;

namespace elbeRo.StateMachine.Actions.PlayerPrefs
{
    [AddComponentMenu("PlayerPrefs/PlayerPrefs: Set Bool")]
    public sealed class SetPlayerPrefBool : AbstractPlayerPrefAction
    {
        [SerializeField]
        private Parameters.BoolParameter value;


        public override void OnStateEnter()
        {
            base.OnStateEnter();
            // The write happens only on entry, so changing value while the state is active stores
            // nothing new.
            PlayerPrefsManager.SetBool(key, value, encyptionSecret);
        }
    }
}
