/*
 * On state entry, wakes the target Rigidbody so that it is simulated again.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: WakeUp")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbod.WakeUp.html")]
	public sealed class WakeUp : AbstractRigidbodyAction
	{
		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				// This does nothing when the Rigidbody is missing or destroyed.
				Rigidbody.WakeUp();
			}
		}
	}
}
