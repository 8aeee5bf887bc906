/*
 * Places the target Rigidbody at the configured position on state entry, and can keep putting it
 * back there on every state update.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: Set Position")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-position.html")]
	public sealed class SetPosition : AbstractRigidbodyAction
	{
		[SerializeField]
		private Vector3Parameter position = default;
		[SerializeField]
		private bool everyFrame = default;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				Rigidbody.position = position;
			}
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();

			// The flag is checked first, so the Rigidbody lookup is skipped when reapplying is
			// turned off.
			if (everyFrame && Rigidbody)
			{
				Rigidbody.position = position;
			}
		}
	}
}
