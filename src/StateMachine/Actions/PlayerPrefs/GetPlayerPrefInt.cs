/*
 * Reads an int through PlayerPrefsManager.GetInt once, on state entry, using the inherited key and
 * encyptionSecret, and writes it into the result parameter.
 */
using UnityEngine;
using elbeRo.Platform;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.PlayerPrefs
{
    [AddComponentMenu("PlayerPrefs/PlayerPrefs: Get Int")]
    public sealed class GetPlayerPrefInt : AbstractPlayerPrefAction
    {
        [SerializeField, Parameter(Optional = ParameterAttribute.OptionalType.Optional)]
        private IntParameter defaultValue;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private IntParameter result;


        public override void OnStateEnter()
        {
            base.OnStateEnter();
            // defaultValue goes to GetInt as its second argument. The read happens only on entry,
            // so a value stored later is not seen until the state is entered again.
            result.Value = PlayerPrefsManager.GetInt(key, defaultValue, encyptionSecret);
        }
    }
}
