using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.String
{
	/// <summary>
	/// Replaces all occurrences of a given string in the specified string by another string.
	/// </summary>
	[AddComponentMenu("String/String: Replace")]
	public sealed class Replace : SerializedAction, IStateMachineAction
	{
		#region Fields

		/// <summary>
		/// The string, in which the replacement is done.
		/// </summary>
		[SerializeField]
		private StringParameter @string;

		/// <summary>
		/// The string value to replace.
		/// </summary>
		[SerializeField]
		private StringParameter oldString;

		/// <summary>
		/// The string value to insert instead of <see cref="oldString"/>.
		/// </summary>
		[SerializeField]
		private StringParameter newString;

		/// <summary>
		/// Results are stored in this parameter.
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
			result.Value = @string.Value.Replace(oldString, newString);
		}
		#endregion
	}
}
