using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.String
{
	/// <summary>
	/// Splits the given string into an array of strings by using a seperator.
	/// </summary>
	[AddComponentMenu("String/String: Split")]
	public sealed class Split : SerializedAction, IStateMachineAction
	{
		#region Fields

		/// <summary>
		/// The string to split up.
		/// </summary>
		[SerializeField]
		private StringParameter @string;

		/// <summary>
		/// The seperator characters.
		/// </summary>
		[SerializeField]
		private char[] seperator;

		/// <summary>
		/// The result is an array of strings.
		/// </summary>
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		[Tooltip("The result is an array of strings.")]
		private InstanceParameter result;
		#endregion

		#region Methods

		/// <summary>
		/// Called when the state machine has entered the given state, calling this method..
		/// </summary>
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			result.Value = @string.Value.Split(seperator);
		}
		#endregion
	}
}
