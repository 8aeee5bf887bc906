using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Parameter
{
	/// <summary>
	/// Set a parameter to a new value.
	/// </summary>
	[AddComponentMenu("Parameter/Parameter: Set Quaternion")]
	public sealed class SetQuaternion : AbstractParameterAction
	{
		/// <summary>
		/// The parameter that will get a new value.
		/// </summary>
		[SerializeField]
		[Parameter(AllowedType=ParameterAttribute.Type.ParameterReference)]
		private QuaternionParameter parameter;
		
		/// <summary>
		/// The new value.
		/// </summary>
		[SerializeField]
		private QuaternionParameter value;

		protected override void SetParameter()
		{
			parameter.Value = value;
		}
	}
}
