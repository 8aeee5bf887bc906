/*
 * On state entry reads the bool stored under key through PlayerPrefsManager, passing defaultValue
 * and the optional encyptionSecret, and writes it to result; no update step here repeats the read.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;
using elbeRo.Platform;

namespace elbeRo.StateMachine.Actions.PlayerPrefs
{
	[AddComponentMenu("PlayerPrefs/PlayerPrefs: Get Bool")]
	public sealed class GetPlayerPrefBool : AbstractPlayerPrefAction
	{
		[SerializeField]
		[Parameter(Optional = ParameterAttribute.OptionalType.Optional)]
		private BoolParameter defaultValue;
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private BoolParameter result;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			result.Value = PlayerPrefsManager.GetBool(key, defaultValue, encyptionSecret);
		}
	}
}
