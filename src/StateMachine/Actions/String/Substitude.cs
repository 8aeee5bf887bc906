using elbeRo.Extensions;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.String
{
	/// <summary>
	/// Replaces all occurences of `key` with `value` in `string`.
	/// </summary>
	[AddComponentMenu("String/String: Substitude")]
	public sealed class Substitude : SerializedAction, IStateMachineAction
	{
		#region Fields

		/// <summary>
		/// The string to substitude.
		/// </summary>
		[SerializeField]
		private StringParameter @string;
		
		/// <summary>
		/// The string to seek for in <see cref="string"/>.
		/// </summary>
		[SerializeField]
		private StringParameter key;
		
		/// <summary>
		/// The string to replace each occurance of <see cref="key"/> with.
		/// </summary>
		[SerializeField]
		private StringParameter value;
		
		/// <summary>
		/// The results are stored in this parameter.
		/// </summary>
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private StringParameter result;
		#endregion

		#region Methods

		/// <summary>
		/// Called when the state machine has entered the given state, calling this method..
		/// </summary>
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			result.Value = @string.Value.Substitute(key, value);
		}
		#endregion
	}
}
