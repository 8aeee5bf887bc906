/*
 * Sets the body's linear velocity from a Vector2 parameter on state entry. With everyFrame set, it
 * reapplies the velocity on every state update as well.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.Rigidbody2D;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-velocity.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Set Velocity")]
	public sealed class SetVelocity : AbstractRigidbody2DAction
	{
		[SerializeField]
		private Vector2Parameter velocity;
    
		[SerializeField]
		private bool everyFrame;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				Rigidbody2D.velocity = velocity;
			}
		}
    
		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			// Reapplying on each update overrides any change physics made to the velocity since
			// the previous update.
			if (everyFrame && Rigidbody2D)
			{
				Rigidbody2D.velocity = velocity;
			}
		}
	}
}
