/*
 * Copies the Animator's root rotation into the referenced quaternion parameter on entry, and on
 * each update while everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
	[AddComponentMenu("Animator/Animator: Get Root Rotation")]
	public sealed class GetRootRotation : AbstractAnimatorAction
	{
		[SerializeField]
		[Parameter(AllowedType=ParameterAttribute.Type.ParameterReference)]
		private QuaternionParameter rootRotation;

		/// <summary>
		/// Off leaves the rotation read on entry in place for the whole state.
		/// </summary>
		[SerializeField]
		private bool everyFrame;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			rootRotation.Value = animator.rootRotation;		
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if (everyFrame)
			{
				rootRotation.Value = animator.rootRotation;
			}
		}
	}
}
