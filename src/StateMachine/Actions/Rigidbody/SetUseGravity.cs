/*
 * On state entry, turns gravity on or off for the target Rigidbody.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: Set Use Gravity")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-sleepThreshold.html")]
	public sealed class SetUseGravity : AbstractRigidbodyAction
	{
		[SerializeField]
		private bool useGravity = true;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				Rigidbody.useGravity = useGravity;
			}
		}
	}
}
