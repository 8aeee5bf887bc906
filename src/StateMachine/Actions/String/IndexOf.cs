using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.String
{
	/// <summary>
	/// Finds the index of the first accurance of the specified <see cref="value"/>.
	/// </summary>
	[AddComponentMenu("String/String: IndexOf")]
	public sealed class IndexOf : SerializedAction, IStateMachineAction
	{
		#region Fields

		/// <summary>
		/// The string to search in.
		/// </summary>
		[SerializeField]
		private StringParameter @string;

		/// <summary>
		/// The value to search for in <see cref="string"/>.
		/// </summary>
		[SerializeField]
		private StringParameter value;

		/// <summary>
		/// The index at which the search should start.
		/// </summary>
		[SerializeField]
		private IntParameter startIndex;

		/// <summary>
		/// The results are stored in this parameter.
		/// </summary>
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private IntParameter result;
		#endregion

		#region Methods

		/// <summary>
		/// Called when the state machine has entered the given state, calling this method..
		/// </summary>
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			result.Value = @string.Value.IndexOf(value, startIndex);
		}
		#endregion
	}
}
