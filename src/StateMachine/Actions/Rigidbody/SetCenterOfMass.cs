/*
 * On state entry, moves the target Rigidbody's center of mass to the configured vector, which
 * Unity treats as local to the body's transform.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: Set Center Of Mass")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-centerOfMass.html")]
	public sealed class SetCenterOfMass : AbstractRigidbodyAction
	{
		[SerializeField]
		private Vector3Parameter centerOfMass = default;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			// If the Rigidbody is missing or destroyed, nothing is written.
			if (Rigidbody)
			{
				Rigidbody.centerOfMass = centerOfMass;
			}
		}
	}
}
