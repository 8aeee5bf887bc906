using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Parameter
{
	/// <summary>
	/// Set a parameter to a new value.
	/// </summary>
	[AddComponentMenu("Parameter/Parameter: Set Vector2")]
	public sealed class SetVector2 : AbstractParameterAction
	{
		/// <summary>
		/// The parameter that will get a new value.
		/// </summary>
		[SerializeField]
		[Parameter(AllowedType=ParameterAttribute.Type.ParameterReference)]
		private Vector2Parameter parameter;
		
		/// <summary>
		/// The new value.
		/// </summary>
		[SerializeField]
		private Vector2Parameter value;

		protected override void SetParameter()
		{
			parameter.Value = value;
		}
	}
}
