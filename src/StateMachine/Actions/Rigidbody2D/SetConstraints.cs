/*
 * Overwrites the body's whole RigidbodyConstraints2D flag set on state entry with a serialized
 * value, so any flag not selected here is cleared rather than kept.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.Rigidbody2D;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-constraints.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Set Constraints")]
	public sealed class SetConstraints : AbstractRigidbody2DAction
	{
		[SerializeField]
		private RigidbodyConstraints2D constraints;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				Rigidbody2D.constraints = constraints;
			}
		}
	}
}
