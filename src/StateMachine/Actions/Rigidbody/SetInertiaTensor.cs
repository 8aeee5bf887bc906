/*
 * On state entry, sets the target Rigidbody's inertia tensor to the configured vector, which holds
 * its diagonal values.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: Set Inertia Tensor")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-inertiaTensor.html")]
	public sealed class SetInertiaTensor : AbstractRigidbodyAction
	{
		[SerializeField]
		private Vector3Parameter inertiaTensor = default;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				// A manual tensor stays in place until ResetInertiaTensor is called, so this
				// overrides the value derived from the colliders.
				Rigidbody.inertiaTensor = inertiaTensor;
			}
		}
	}
}
