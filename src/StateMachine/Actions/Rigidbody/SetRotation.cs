/*
 * Sets the target Rigidbody's rotation to the quaternion parameter on state entry, and can reapply
 * it on every state update.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: Set Position")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-rotation.html")]
	public sealed class SetRotation : AbstractRigidbodyAction
	{
		[SerializeField]
		private QuaternionParameter rotation = default;
		[SerializeField]
		private bool everyFrame = default;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				Rigidbody.rotation = rotation;
			}
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();

			// The everyFrame test comes first, so the Rigidbody is only looked up when the
			// rotation is actually reapplied.
			if (everyFrame && Rigidbody)
			{
				Rigidbody.rotation = rotation;
			}
		}
	}
}
