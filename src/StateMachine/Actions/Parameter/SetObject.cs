using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Parameter
{
	/// <summary>
	/// Set a parameter to a new value.
	/// </summary>
	[AddComponentMenu("Parameter/Parameter: Set Object")]
	public sealed class SetObject : AbstractParameterAction
	{
		/// <summary>
		/// The parameter that will get a new value.
		/// </summary>
		[SerializeField]
		[Parameter(AllowedType=ParameterAttribute.Type.ParameterReference)]
		private ObjectParameter parameter;
		
		/// <summary>
		/// The new value.
		/// </summary>
		[SerializeField]
		private ObjectParameter value;

		protected override void SetParameter()
		{
			parameter.Value = value;
		}
	}
}
