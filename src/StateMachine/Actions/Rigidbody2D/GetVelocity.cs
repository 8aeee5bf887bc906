/*
 * Publishes the body's linear velocity into a Vector2 parameter on state entry. If everyFrame is
 * set, it also publishes it on every state update.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Parameters;
using elbeRo.StateMachine.Actions.Rigidbody2D;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-velocity.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Get Velocity")]
	public sealed class GetVelocity : AbstractRigidbody2DAction
	{
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private Vector2Parameter velocity;
    
		/// <summary>
		/// Without it, the parameter holds only the velocity at the moment of entry.
		/// </summary>
		[SerializeField]
		private bool everyFrame;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				velocity.Value = Rigidbody2D.velocity;
			}
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			// The body is rechecked on each update, so a body that goes missing just stops the
			// refresh.
			if (everyFrame && Rigidbody2D)
			{
				velocity.Value = Rigidbody2D.velocity;
			}
		}
	}
}
