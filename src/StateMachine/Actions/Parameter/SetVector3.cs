using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Parameter
{
	/// <summary>
	/// Set a parameter to a new value.
	/// </summary>
	[AddComponentMenu("Parameter/Parameter: Set Vector3")]
	public sealed class SetVector3 : AbstractParameterAction
	{
		/// <summary>
		/// The parameter that will get a new value.
		/// </summary>
		[SerializeField]
		[Parameter(AllowedType=ParameterAttribute.Type.ParameterReference)]
		private Vector3Parameter parameter;
		
		/// <summary>
		/// The new value.
		/// </summary>
		[SerializeField]
		private Vector3Parameter value;

		protected override void SetParameter()
		{
			parameter.Value = value;
		}
	}
}
