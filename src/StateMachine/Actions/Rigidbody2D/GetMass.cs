/*
 * Copies the body's mass into a float parameter once on state entry, giving other actions a
 * snapshot rather than a live value.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Parameters;
using elbeRo.StateMachine.Actions.Rigidbody2D;


namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-mass.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Get Mass")]
	public sealed class GetMass : AbstractRigidbody2DAction
	{
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private FloatParameter mass;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			// Skipped when no body exists, so the parameter keeps its old mass.
			if (Rigidbody2D)
			{
				mass.Value = Rigidbody2D.mass;
			}
		}
	}
}
