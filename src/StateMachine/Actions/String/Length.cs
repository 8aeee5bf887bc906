using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.String
{
	/// <summary>
	/// Gets the length of a string parameter and stores it.
	/// </summary>
	[AddComponentMenu("String/String: Length")]
	public sealed class Length : SerializedAction, IStateMachineAction
	{
		#region Fields

		/// <summary>
		/// The string to get the length of.
		/// </summary>
		[SerializeField]
		private StringParameter @string;

		/// <summary>
		/// The resulting length is stored in this parameter.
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
			result.Value = @string.Value.Length;
		}
		#endregion
	}
}
