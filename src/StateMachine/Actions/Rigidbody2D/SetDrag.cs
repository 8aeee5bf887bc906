/*
 * Sets the body's linear drag from a float parameter once on state entry; the parameter starts at
 * 1 unless configured otherwise.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.Rigidbody2D;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-drag.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Set Drag")]
	public sealed class SetDrag : AbstractRigidbody2DAction
	{
		[SerializeField]
		private FloatParameter drag = 1f;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				Rigidbody2D.drag = drag;
			}
		}
	}
}
