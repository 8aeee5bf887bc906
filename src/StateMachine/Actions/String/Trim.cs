using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.String
{
	/// <summary>
	/// Trims the given chars from the start and from the end of the given string.
	/// </summary>
	[AddComponentMenu("String/String: Trim")]
	public sealed class Trim : SerializedAction, IStateMachineAction
	{
		#region Fields

		/// <summary>
		/// The string to trim.
		/// </summary>
		[SerializeField]
		private StringParameter @string;

		/// <summary>
		/// The set of chars which should be trimmed from the <see cref="string"/>.
		/// </summary>
		[SerializeField]
		private char[] chars;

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
			result.Value = @string.Value.Trim(chars);
		}
		#endregion
	}
}
