/*
 * Applies a float parameter to the body's mass once, when the state is entered, and does nothing
 * if no body is available.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.Rigidbody2D;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-mass.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Set Mass")]
	public sealed class SetMass : AbstractRigidbody2DAction
	{
		[SerializeField]
		private FloatParameter mass;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				Rigidbody2D.mass = mass;
			}
		}
	}
}
