/*
 * Applies a force at a given point to the target Rigidbody2D during the fixed physics update, so
 * the body can also be made to spin. The force is applied once per state entry, or on every fixed
 * update while everyFrame is set.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: AddForceAtPosition")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D.AddForceAtPosition.html")]
	public sealed class AddForceAtPosition : AbstractRigidbody2DAction
	{
		[SerializeField]
		private Vector2Parameter force = default;
		/// <summary>
		/// Applying the force away from the center of mass also produces torque.
		/// </summary>
		[SerializeField]
		private Vector2Parameter position = default;
		[SerializeField]
		[Tooltip("The method used to apply the force to its targets.")]
		private ForceMode2D forceMode = ForceMode2D.Force;
		[SerializeField]
		private bool everyFrame = default;

		/// <summary>
		/// Reset on entry so that exactly one application happens per entry when everyFrame is off.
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

			// Runs on the first fixed update after entry, and on every later one only if
			// everyFrame is set.
			if (!wasExecuted || everyFrame)
			{
				// Marked before the Rigidbody2D check, so a missing body uses up the one-shot
				// application.
				wasExecuted = true;

				if (Rigidbody2D)
				{
					Rigidbody2D.AddForceAtPosition(force, position, forceMode);
				}
			}
		}
	}
}
