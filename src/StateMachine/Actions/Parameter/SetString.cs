using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Parameter
{
	/// <summary>
	/// Set a parameter to a new value.
	/// </summary>
	[AddComponentMenu("Parameter/Parameter: Set String")]
	public sealed class SetString : AbstractParameterAction
	{
		/// <summary>
		/// The parameter that will get a new value.
		/// </summary>
		[SerializeField]
		[Parameter(AllowedType=ParameterAttribute.Type.ParameterReference)]
		private StringParameter parameter;
		
		/// <summary>
		/// The new value.
		/// </summary>
		[SerializeField]
		private StringParameter value;

		protected override void SetParameter()
		{
			parameter.Value = value;
		}
	}
}
