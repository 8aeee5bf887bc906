/*
 * Sets the body's rotation angle from a float parameter on state entry. When everyFrame is true it
 * sets it again on each state update, holding the angle while the state runs.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.Rigidbody2D;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-rotation.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Set Rotation")]
	public sealed class SetRotation : AbstractRigidbody2DAction
	{
		[SerializeField]
		private FloatParameter rotation;
    
		[SerializeField]
		private bool everyFrame;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				Rigidbody2D.rotation = rotation;
			}
		}
    
		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			
			// Without everyFrame, the assignment on entry is the only one.
			if (everyFrame && Rigidbody2D)
			{
				Rigidbody2D.rotation = rotation;
			}
		}
	}
}
