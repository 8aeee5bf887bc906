/*
 * On state entry, sets the cap that the physics engine puts on the target Rigidbody's angular
 * speed.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: Set Max Angular Velocity")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-maxAngularVelocity.html")]
	public sealed class SetMaxAngularVelocity : AbstractRigidbodyAction
	{
		[SerializeField]
		private FloatParameter maxAngularVelocity = 7f;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				Rigidbody.maxAngularVelocity = maxAngularVelocity;
			}
		}
	}
}
