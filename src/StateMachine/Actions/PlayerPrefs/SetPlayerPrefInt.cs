/*
 * Stores the int parameter under the inherited key with encyptionSecret through
 * PlayerPrefsManager.SetInt, each time the state is entered.
 */
using UnityEngine;
using elbeRo.Platform;

namespace elbeRo.StateMachine.Actions.PlayerPrefs
{
    [AddComponentMenu("PlayerPrefs/PlayerPrefs: Set Int")]
    public sealed class SetPlayerPrefInt : AbstractPlayerPrefAction
    {
        [SerializeField]
        private Parameters.IntParameter value;


        public override void OnStateEnter()
        {
            base.OnStateEnter();
            // The write happens only on entry, so changing value later stores nothing until
            // re-entry.
            PlayerPrefsManager.SetInt(key, value, encyptionSecret);
        }
    }
}
