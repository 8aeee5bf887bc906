/*
 * Sets the target Rigidbody's linear velocity on state entry, and can reapply it on every state
 * update.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: Set Velocity")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-velocity.html")]
	public sealed class SetVelocity : AbstractRigidbodyAction
	{
		[SerializeField]
		private Vector3Parameter velocity = default;
		[SerializeField]
		private bool everyFrame = default;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				Rigidbody.velocity = velocity;
			}
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();

			// Reapplying is skipped entirely unless the flag is set and a Rigidbody exists.
			if (everyFrame && Rigidbody)
			{
				Rigidbody.velocity = velocity;
			}
		}
	}
}
