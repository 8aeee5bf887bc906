using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.String
{
	/// <summary>
	/// Concatenates two string parameters together and stores the result.
	/// </summary>
	[AddComponentMenu("String/String: Concat")]
	public sealed class Concat : SerializedAction, IStateMachineAction
	{
		#region Fields

		/// <summary>
		/// The first string parameter.
		/// </summary>
		[SerializeField]
		private StringParameter a;

		/// <summary>
		/// The second string parameter.
		/// </summary>
		[SerializeField]
		private StringParameter b;

		/// <summary>
		/// The concatenated result is stored in this parameter.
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
			result.Value = a + b;
		}
		#endregion
	}
}
