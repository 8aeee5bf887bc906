/*
 * On state entry, forces the target Rigidbody to sleep, if one is present.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: Sleep")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbod.Sleep.html")]
	public sealed class Sleep : AbstractRigidbodyAction
	{
		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				// The body stays asleep until a collision, a force or a WakeUp call rouses it.
				Rigidbody.Sleep();
			}
		}
	}
}
