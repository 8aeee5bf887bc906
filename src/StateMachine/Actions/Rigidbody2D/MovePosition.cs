/*
 * Moves the body toward a target position through MovePosition on the first state update after
 * entry. With everyFrame set, it does so again on each update after that.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.Rigidbody2D;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D.MovePosition.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Move Position")]
	public sealed class MovePosition : AbstractRigidbody2DAction
	{
		[SerializeField]
		private Vector2Parameter position;
    
		[SerializeField]
		private bool everyFrame;
    
		/// <summary>
		/// Reset on entry, so each new visit to the state performs the move once more.
		/// </summary>
		private bool wasExecuted;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			wasExecuted = false;
		}
    
		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if (!wasExecuted || everyFrame)
			{
				// Set before the body check, so a missing body on the first update still uses up
				// the single move.
				wasExecuted = true;
				if (Rigidbody2D)
				{
					Rigidbody2D.MovePosition(position);
				}
			}
		}
	}
}
