using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Transform
{
	/// <summary>
	/// Gets transform position in its local space and stores it.
	/// </summary>
	[AddComponentMenu("Transform/Transform: Get Local Position")]
	public sealed class GetLocalPosition : AbstractTransformAction
	{
		/// <summary>
		/// Determines if the local position should be set every frame.
		/// </summary>
		[SerializeField]
		private bool everyFrame;

		/// <summary>
		/// The local position as <see cref="Vector3"/>.
		/// </summary>
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private Vector3Parameter result;

		/// <summary>
		/// Called when the state machine has entered the given state, calling this method.
		/// </summary>
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			result.Value = Transform.localPosition;
		}

		/// <summary>
		/// Called when the state machine is in the given state, which causes it to get updated on a per frame basis.
		/// </summary>
		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if (everyFrame)
			{
				result.Value = Transform.localPosition;
			}
		}
	}
}
