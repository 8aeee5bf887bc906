/*
 * Applies the value of a float parameter to the body's angular drag once, when the state is
 * entered.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.Rigidbody2D;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-angularDrag.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Sets Angular Drag")]
	public sealed class SetAngularDrag : AbstractRigidbody2DAction
	{
		[SerializeField]
		private FloatParameter angularDrag;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			// Without a body, nothing is applied.
			if (Rigidbody2D)
			{
				Rigidbody2D.angularDrag = angularDrag;
			}
		}
	}
}
