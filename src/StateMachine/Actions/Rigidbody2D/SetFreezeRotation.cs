/*
 * Freezes or unfreezes the body's rotation from a bool parameter when the state is entered; with
 * the default of true, rotation is frozen.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.Rigidbody2D;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-freezeRotation.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Set Freeze Rotation")]
	public sealed class SetFreezeRotation : AbstractRigidbody2DAction
	{
		[SerializeField]
		private BoolParameter freezeRotation = true;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				Rigidbody2D.freezeRotation = freezeRotation;
			}
		}
	}
}
