/*
 * On state entry, sets how fast the target Rigidbody may be pushed out of colliders it overlaps.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: Set Max Depenetration Velocity")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-maxDepenetrationVelocity.html")]
	public sealed class SetMaxDepenetrationVelocity : AbstractRigidbodyAction
	{
		[SerializeField]
		private FloatParameter maxDepenetrationVelocity = default;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				// The parameter is converted to a float and written once; nothing resets it when
				// the state is left.
				Rigidbody.maxDepenetrationVelocity = maxDepenetrationVelocity;
			}
		}
	}
}
