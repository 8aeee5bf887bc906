/*
 * Assigns the body's center of mass from a Vector2 parameter on state entry. The Rigidbody2D
 * centerOfMass property takes coordinates in the body's local space.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.Rigidbody2D;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-centerOfMass.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Set Center Of Mass")]
	public sealed class SetCenterOfMass : AbstractRigidbody2DAction
	{
		[SerializeField]
		private Vector2Parameter centerOfMass;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				Rigidbody2D.centerOfMass = centerOfMass;
			}
		}
	}
}
