using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Transform
{
	/// <summary>
	/// Gets number of children and stores it.
	/// </summary>
	[AddComponentMenu("Transform/Transform: Get Child Count")]
	public sealed class GetChildCount : AbstractTransformAction
	{
		/// <summary>
		/// Determines if the child count should be updated every frame.
		/// </summary>
		[SerializeField]
		private bool everyFrame;

		/// <summary>
		/// The number of children as <see cref="int"/>.
		/// </summary>
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private IntParameter result;

		/// <summary>
		/// Called when the state machine has entered the given state, calling this method.
		/// </summary>
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			result.Value = Transform.childCount;
		}

		/// <summary>
		/// Called when the state machine is in the given state, which causes it to get updated on a per frame basis.
		/// </summary>
		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if (everyFrame)
			{
				result.Value = Transform.childCount;
			}
		}
	}
}
