/*
 * Reads a string through PlayerPrefsManager.GetString once, on state entry, using the inherited
 * key and encyptionSecret, and writes it into result.
 */
using UnityEngine;
using elbeRo.Platform;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.PlayerPrefs
{
    [AddComponentMenu("PlayerPrefs/PlayerPrefs: Get String")]
    public sealed class GetPlayerPrefString : AbstractPlayerPrefAction
    {
        [SerializeField, Parameter(Optional = ParameterAttribute.OptionalType.Optional)]
        private StringParameter defaultValue;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private StringParameter result;


        public override void OnStateEnter()
        {
            base.OnStateEnter();
            // defaultValue goes to GetString as its second argument. The read runs only on entry,
            // so later writes under key are picked up only on re-entry.
            result.Value = PlayerPrefsManager.GetString(key, defaultValue, encyptionSecret);
        }
    }
}
