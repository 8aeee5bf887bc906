/*
 * On state entry, has the target Rigidbody recompute its mass from its colliders' volume and the
 * configured density.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: Set Density")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbod.SetDensity.html")]
	public sealed class SetDensity : AbstractRigidbodyAction
	{
		[SerializeField]
		private FloatParameter density = default;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				// Unity derives the mass from the attached colliders, so a body without colliders
				// gets no useful mass from this call.
				Rigidbody.SetDensity(density);
			}
		}
	}
}
