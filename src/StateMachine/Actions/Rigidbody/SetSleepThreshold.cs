/*
 * On state entry, sets the energy level below which the target Rigidbody may go to sleep.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: Set Sleep Threshold")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-sleepThreshold.html")]
	public sealed class SetSleepThreshold : AbstractRigidbodyAction
	{
		[SerializeField]
		private FloatParameter sleepThreshold = default;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				// Written once on entry from the float parameter; nothing restores the old
				// threshold when the state is left.
				Rigidbody.sleepThreshold = sleepThreshold;
			}
		}
	}
}
