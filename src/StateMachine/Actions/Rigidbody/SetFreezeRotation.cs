/*
 * On state entry, sets whether physics may rotate the target Rigidbody, using the bool parameter.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: Set Freeze Rotation")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-freezeRotation.html")]

	public sealed class SetFreezeRotation : AbstractRigidbodyAction
	{
		[SerializeField]
		private BoolParameter freezeRotation = true;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				// The setting stays in force after the state is left.
				Rigidbody.freezeRotation = freezeRotation;
			}
		}
	}
}
