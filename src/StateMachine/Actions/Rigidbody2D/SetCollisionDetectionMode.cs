/*
 * Switches the body's collision detection mode on state entry. The mode comes from a plain
 * serialized enum rather than a parameter, so it is fixed per component and cannot be driven by
 * other actions.
 */
using UnityEngine;
using elbeRo.StateMachine;
using elbeRo.StateMachine.Actions.Rigidbody2D;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Rigidbody2D
{
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody2D-collisionDetectionMode.html")]
	[AddComponentMenu("Rigidbody2D/Rigidbody2D: Set Collision Detection Mode")]
	public sealed class SetCollisionDetectionMode : AbstractRigidbody2DAction
	{
		[SerializeField]
		private CollisionDetectionMode2D collisionDetectionMode = CollisionDetectionMode2D.Continuous;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (Rigidbody2D)
			{
				Rigidbody2D.collisionDetectionMode = collisionDetectionMode;
			}
		}
	}
}
