/*
 * Copies the Animator's root position into the referenced Vector3 parameter on entry, and on each
 * update while everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
	[AddComponentMenu("Animator/Animator: Get Root Position")]
	public sealed class GetRootPosition : AbstractAnimatorAction
	{
		[SerializeField]
		[Parameter(AllowedType=ParameterAttribute.Type.ParameterReference)]
		private Vector3Parameter rootPosition;

		/// <summary>
		/// Off leaves the value read on entry in place for the whole state.
		/// </summary>
		[SerializeField]
		private bool everyFrame;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			rootPosition.Value = animator.rootPosition;		
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if (everyFrame)
			{
				rootPosition.Value = animator.rootPosition;
			}
		}
	}
}
