/*
 * Makes the body kinematic or dynamic from a bool parameter on state entry; with the default of
 * true it becomes kinematic.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.Rigidbody2D;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-isKinematic.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Set Is Kinematic")]
	public sealed class SetIsKinematic : AbstractRigidbody2DAction
	{
		[SerializeField]
		private BoolParameter isKinematic = true;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				Rigidbody2D.isKinematic = isKinematic;
			}
		}
	}
}
