/*
 * Writes the body's center of mass in world coordinates into a Vector2 parameter on state entry.
 * With everyFrame set it repeats the read on every update, since this point moves whenever the
 * body moves.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Parameters;
using elbeRo.StateMachine.Actions.Rigidbody2D;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-worldCenterOfMass.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Get World Center Of Mass")]
	public sealed class GetWorldCenterOfMass : AbstractRigidbody2DAction
	{
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private Vector2Parameter worldCenterOfMass;
    
		/// <summary>
		/// When false, the parameter gets a single snapshot taken on entry.
		/// </summary>
		[SerializeField]
		private bool everyFrame;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				worldCenterOfMass.Value = Rigidbody2D.worldCenterOfMass;
			}
		}
    
		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if (everyFrame && Rigidbody2D)
			{
				worldCenterOfMass.Value = Rigidbody2D.worldCenterOfMass;
			}
		}
	}
}
