/*
 * Copies the body's position into a Vector2 parameter on state entry. When everyFrame is set it
 * copies it again on every state update, keeping the parameter in step with the body.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Parameters;
using elbeRo.StateMachine.Actions.Rigidbody2D;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-position.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Get Position")]
	public sealed class GetPosition : AbstractRigidbody2DAction
	{
		[SerializeField]
		[Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		private Vector2Parameter position;
    
		/// <summary>
		/// When false, only the entry snapshot is taken.
		/// </summary>
		[SerializeField]
		private bool everyFrame;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				position.Value = Rigidbody2D.position;
			}
		}
    
		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			// The body is rechecked on every update, so a body that goes missing mid-state simply
			// stops the refresh.
			if (everyFrame && Rigidbody2D)
			{
				position.Value = Rigidbody2D.position;
			}
		}
	}
}
