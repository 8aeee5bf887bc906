/*
 * Applies a force given in the target Rigidbody2D's local axes during the fixed physics update. It
 * is applied once per state entry, or on every fixed update while everyFrame is set.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: AddRelativeForce")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D.AddRelativeForce.html")]
	public sealed class AddRelativeForce : AbstractRigidbody2DAction
	{
		[SerializeField]
		private Vector2Parameter force = default;
		[SerializeField]
		[Tooltip("The method used to apply the force to its targets.")]
		private ForceMode2D forceMode = ForceMode2D.Force;
		[SerializeField]
		private bool everyFrame = default;

		/// <summary>
		/// Tracks whether the one-shot force has already been applied since the last entry;
		/// OnStateEnter clears it.
		/// </summary>
		private bool wasExecuted;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			wasExecuted = false;
		}

		public override void OnStateFixedUpdated()
		{
			base.OnStateFixedUpdated();

			// For example, if everyFrame is true, this branch runs on every fixed update and the
			// flag has no effect.
			if (!wasExecuted || everyFrame)
			{
				wasExecuted = true;

				if (Rigidbody2D)
				{
					// Unlike AddForce, the vector is rotated by the body's orientation before it
					// is applied.
					Rigidbody2D.AddRelativeForce(force, forceMode);
				}
			}
		}
	}
}
