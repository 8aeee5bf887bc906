/*
 * Wakes the body when the state is entered so the physics simulation resumes moving it; the action
 * takes no parameters.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.Rigidbody2D;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D.WakeUp.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: WakeUp")]
	public sealed class WakeUp : AbstractRigidbody2DAction
	{
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				Rigidbody2D.WakeUp();
			}
		}
	}
}
