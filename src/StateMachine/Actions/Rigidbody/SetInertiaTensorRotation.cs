/*
 * On state entry, sets the rotation of the target Rigidbody's inertia tensor from the quaternion
 * parameter, if a Rigidbody is present.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: Set Inertia Tensor Rotation")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-inertiaTensorRotation.html")]
	public sealed class SetInertiaTensorRotation : AbstractRigidbodyAction
	{
		[SerializeField]
		private QuaternionParameter inertiaTensorRotation = default;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				// Together with the tensor's diagonal, this rotation defines the body's inertia;
				// the value is read only on entry.
				Rigidbody.inertiaTensorRotation = inertiaTensorRotation;
			}
		}
	}
}
