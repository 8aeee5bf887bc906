using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Transform
{
	/// <summary>
	/// Gets forward vector and stores it.
	/// </summary>
	[AddComponentMenu("Transform/Transform: Get Forward")]
	public sealed class GetForward : AbstractTransformAction
	{
		/// <summary>
		/// Determines if the forward vector should be set every frame.
		/// </summary>
		[SerializeField]
		private bool everyFrame;

		/// <summary>
		/// The forward vector as <see cref="Vector2"/>.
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
			result.Value = Transform.forward;
		}

		/// <summary>
		/// Called when the state machine is in the given state, which causes it to get updated on a per frame basis.
		/// </summary>
		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if (everyFrame)
			{
				result.Value = Transform.forward;
			}
		}
	}
}
