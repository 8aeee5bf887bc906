using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.String
{
	/// <summary>
	/// Inserts a string value at the specified start index into the given string, stores the results.
	/// </summary>
	[AddComponentMenu("String/String: Insert")]
	public sealed class Insert : SerializedAction, IStateMachineAction
	{
		#region Fields

		/// <summary>
		/// The string where the value should be inserted into.
		/// </summary>
		[SerializeField]
		private StringParameter @string;

		/// <summary>
		/// The index at which the value should be inserted.
		/// </summary>
		[SerializeField]
		private IntParameter startIndex;

		/// <summary>
		/// The string value that should be inserted.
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
			result.Value = @string.Value.Insert(startIndex, value);
		}
		#endregion
	}
}
