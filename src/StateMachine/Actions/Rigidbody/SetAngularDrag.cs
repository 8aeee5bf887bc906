/*
 * On state entry, copies the angular drag parameter into the target Rigidbody once and skips the
 * write when no Rigidbody is found.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: Sets Angular Drag")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-angularDrag.html")]
	public sealed class SetAngularDrag : AbstractRigidbodyAction
	{
		[SerializeField]
		private FloatParameter angularDrag = default;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				// The parameter becomes a float through its implicit conversion, so later changes
				// to it are not picked up until the state is entered again.
				Rigidbody.angularDrag = angularDrag;
			}
		}
	}
}
