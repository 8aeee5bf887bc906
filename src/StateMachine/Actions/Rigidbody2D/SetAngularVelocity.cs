/*
 * Sets the body's angular velocity from a float parameter once on state entry. Physics may then
 * change it freely, because the action does not reapply it.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.Rigidbody2D;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-angularVelocity.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Set Angular Velocity")]
	public sealed class SetAngularVelocity : AbstractRigidbody2DAction
	{
		[SerializeField]
		private FloatParameter angularVelocity;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				Rigidbody2D.angularVelocity = angularVelocity;
			}
		}
	}
}
