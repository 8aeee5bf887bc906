/*
 * On state entry, marks the target Rigidbody as kinematic or dynamic according to the bool
 * parameter.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: Set Is Kinematic")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-isKinematic.html")]
	public sealed class SetIsKinematic : AbstractRigidbodyAction
	{
		[SerializeField]
		private BoolParameter isKinematic = true;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				// Nothing undoes this when the state is left.
				Rigidbody.isKinematic = isKinematic;
			}
		}
	}
}
