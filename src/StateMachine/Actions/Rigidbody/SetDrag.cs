/*
 * On state entry, writes the configured linear drag to the target Rigidbody once, skipping the
 * write if there is none.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: Set Drag")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-drag.html")]

	public sealed class SetDrag : AbstractRigidbodyAction
	{
		[SerializeField]
		private FloatParameter drag = 1f;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				Rigidbody.drag = drag;
			}
		}
	}
}
