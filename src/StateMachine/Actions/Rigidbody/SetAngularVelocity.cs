/*
 * On state entry, sets the target Rigidbody's angular velocity to the configured vector once,
 * leaving the body alone when no Rigidbody is found.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: Set Angular Velocity")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-angularVelocity.html")]

	public sealed class SetAngularVelocity : AbstractRigidbodyAction
	{
		[SerializeField]
		private Vector3Parameter angularVelocity = default;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				// This is written only on entry, so the physics engine is free to change the spin
				// afterwards.
				Rigidbody.angularVelocity = angularVelocity;
			}
		}
	}
}
