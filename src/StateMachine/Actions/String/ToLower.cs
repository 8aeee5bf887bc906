using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.String
{
	/// <summary>
	/// Converts all the characters of the specified string into lower case.
	/// </summary>
	[AddComponentMenu("String/String: ToLower")]
	public sealed class ToLower : SerializedAction, IStateMachineAction
	{
		#region Fields

		/// <summary>
		/// The string which turns into lower case.
		/// </summary>
		[SerializeField]
		private StringParameter @string;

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
			result.Value = @string.Value.ToLower();
		}
		#endregion
	}
}
