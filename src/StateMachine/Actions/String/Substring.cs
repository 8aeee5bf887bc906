using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.String
{
	/// <summary>
	/// Retrieves a substring from the string parameter specified by a start index and a length.
	/// </summary>
	[AddComponentMenu("String/String: Substring")]
	public sealed class Substring : SerializedAction, IStateMachineAction
	{
		#region Fields

		/// <summary>
		/// The string to sub seqence out of.
		/// </summary>
		[SerializeField]
		private StringParameter @string;

		/// <summary>
		/// The index at which the substring begins.
		/// </summary>
		[SerializeField]
		private IntParameter startIndex;

		/// <summary>
		/// The length of the substring; a negative length takes the rest of the string.
		/// </summary>
		[SerializeField]
		private IntParameter length = -1;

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
			result.Value = length.Value < 0 ? @string.Value.Substring(startIndex) : @string.Value.Substring(startIndex, length);
		}
		#endregion
	}
}
