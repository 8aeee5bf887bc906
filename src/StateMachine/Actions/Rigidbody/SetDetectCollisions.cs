/*
 * On state entry, turns collision detection on the target Rigidbody on or off according to the
 * bool parameter.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: Set Detect Collisions")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-detectCollisions.html")]

	public sealed class SetDetectCollisions : AbstractRigidbodyAction
	{
		[SerializeField]
		private BoolParameter detectCollisions = true;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				// Only applied on entry, so leaving the state does not restore the previous
				// setting.
				Rigidbody.detectCollisions = detectCollisions;
			}
		}
	}
}
