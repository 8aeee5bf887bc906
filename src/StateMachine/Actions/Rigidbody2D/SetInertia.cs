/*
 * Assigns the body's rotational inertia from a float parameter once on state entry, and skips the
 * assignment when no body exists.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.Rigidbody2D;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-inertia.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Set Inertia")]
	public sealed class SetInertia : AbstractRigidbody2DAction
	{
		[SerializeField]
		private FloatParameter inertia;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				Rigidbody2D.inertia = inertia;
			}
		}
	}
}
