using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.String
{
	/// <summary>
	/// Removes a substring specified by start index and length by replacing it with an empty string.
	/// </summary>
	[AddComponentMenu("String/String: Remove")]
	public sealed class Remove : SerializedAction, IStateMachineAction
	{
		#region Fields

		/// <summary>
		/// The string alter.
		/// </summary>
		[SerializeField]
		private StringParameter @string;

		/// <summary>
		/// The index at which the removal ist start.
		/// </summary>
		[SerializeField]
		private IntParameter startIndex;

		/// <summary>
		/// How many chars of the <see cref="string"/> should be removed; a negative count removes to the end.
		/// </summary>
		[SerializeField]
		private IntParameter count = -1;

		/// <summary>
		/// The altered result is stored in this parameter.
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
			result.Value = count.Value < 0 ? @string.Value.Remove(startIndex) : @string.Value.Remove(startIndex, count);
		}
		#endregion
	}
}
