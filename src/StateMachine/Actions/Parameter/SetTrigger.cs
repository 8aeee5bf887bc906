using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Parameter
{
	/// <summary>
	/// Set a parameter to a new value.
	/// </summary>
	[AddComponentMenu("Parameter/Parameter: Set Trigger")]
	public sealed class SetTrigger : AbstractParameterAction
	{
		/// <summary>
		/// The parameter that will get a new value.
		/// </summary>
		[SerializeField]
		[Parameter(AllowedType=ParameterAttribute.Type.ParameterReference)]
		private TriggerParameter parameter;
		
		/// <summary>
		/// The new value.
		/// </summary>
		[SerializeField]
		private TriggerParameter value;

		protected override void SetParameter()
		{
			parameter.Value = value;
		}
	}
}
