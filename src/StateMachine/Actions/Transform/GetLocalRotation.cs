using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Transform
{
	/// <summary>
	/// Gets transform rotation in its local space and stores it.
	/// </summary>
	[AddComponentMenu("Transform/Transform: Get Local Rotation")]
	public sealed class GetLocalRotation : AbstractTransformAction
	{
		/// <summary>
		/// Determines if the local rotation should be set every frame.
		/// </summary>
		[SerializeField]
		private bool everyFrame;

		/// <summary>
		/// The local rotation as <see cref="Quaternion"/>.
		/// </summary>
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private QuaternionParameter result;

		/// <summary>
		/// Called when the state machine has entered the given state, calling this method.
		/// </summary>
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			result.Value = Transform.localRotation;
		}

		/// <summary>
		/// Called when the state machine is in the given state, which causes it to get updated on a per frame basis.
		/// </summary>
		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if (everyFrame)
			{
				result.Value = Transform.localRotation;
			}
		}
	}
}
