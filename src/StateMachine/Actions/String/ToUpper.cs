using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.String
{
	/// <summary>
	/// Converts all the characters of the specified string into upper case.
	/// </summary>
	[AddComponentMenu("String/String: ToUpper")]
	public sealed class ToUpper : SerializedAction, IStateMachineAction
	{
		#region Fields

		/// <summary>
		/// The string which turns into upper case.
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
			result.Value = @string.Value.ToUpper();
		}
		#endregion
	}
}
