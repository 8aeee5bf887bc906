/*
 * On state entry reads the float stored under key through PlayerPrefsManager, passing defaultValue
 * and the optional encyptionSecret, and writes it to result; no update step here repeats the read.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;
using elbeRo.Platform;

namespace elbeRo.StateMachine.Actions.PlayerPrefs
{
	[AddComponentMenu("PlayerPrefs/PlayerPrefs: Get Float")]
	public sealed class GetPlayerPrefFloat : AbstractPlayerPrefAction
	{
		[SerializeField]
		[Parameter(Optional = ParameterAttribute.OptionalType.Optional)]
		private FloatParameter defaultValue;
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private FloatParameter result;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			result.Value = PlayerPrefsManager.GetFloat(key, defaultValue, encyptionSecret);
		}
	}
}
