/*
 * On state entry, asks the target Rigidbody to recompute its inertia tensor from its colliders,
 * and does nothing when there is no Rigidbody.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: ResetInertiaTensor")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbod.ResetInertiaTensor.html")]
	public sealed class ResetInertiaTensor : AbstractRigidbodyAction
	{
		public override void OnStateEnter()
		{
			base.OnStateEnter();

			// Unity's object truth test is false for both a missing and a destroyed component.
			if (Rigidbody)
			{
				Rigidbody.ResetInertiaTensor();
			}
		}
	}
}
