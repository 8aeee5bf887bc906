/*
 * Holds the key and optional encyptionSecret parameters that the PlayerPrefs get actions pass to
 * PlayerPrefsManager.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.PlayerPrefs
{
	public abstract class AbstractPlayerPrefAction : SerializedAction, IStateMachineAction
	{
		[SerializeField]
		protected StringParameter key;
		[SerializeField]
		[Parameter(Optional = ParameterAttribute.OptionalType.Optional)]
		protected StringParameter encyptionSecret;
	}
}
