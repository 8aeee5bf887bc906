/*
 * On state entry, assigns the configured mass to the target Rigidbody, if one is present.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: Set Mass")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-mass.html")]

	public sealed class SetMass : AbstractRigidbodyAction
	{
		[SerializeField]
		private FloatParameter mass = default;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				// Read once on entry; later changes to the parameter do not change the body's
				// mass.
				Rigidbody.mass = mass;
			}
		}
	}
}
