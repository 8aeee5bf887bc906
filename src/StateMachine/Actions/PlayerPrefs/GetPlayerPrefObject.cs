/*
 * Reads an object through PlayerPrefsManager.GetObject<object> on state entry, using the inherited
 * key and encyptionSecret, and writes it into the result parameter.
 */
using UnityEngine;
using elbeRo.Platform;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.PlayerPrefs
{
    [AddComponentMenu("PlayerPrefs/PlayerPrefs: Get Object")]
    public sealed class GetPlayerPrefObject : AbstractPlayerPrefAction
    {
        [SerializeField, Parameter(Optional = ParameterAttribute.OptionalType.Optional)]
        private InstanceParameter defaultValue;

        [SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private InstanceParameter result;


        public override void OnStateEnter()
        {
            base.OnStateEnter();
            // defaultValue is unwrapped with .Value here. The type argument is object, so result
            // receives whatever GetObject returns, with no narrower type applied.
            result.Value = PlayerPrefsManager.GetObject<object>(key, defaultValue.Value, encyptionSecret);
        }
    }
}
