/*
 * On state entry, switches the target Rigidbody to the chosen collision detection mode, if a
 * Rigidbody is present.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Rigidbody
{
	[AddComponentMenu("Rigidbody/Rigidbody: Set Collision Detection Mode")]
	[HelpURL("https://docs.unity3d.com/ScriptReference/Rigidbody-collisionDetectionMode.html")]
	public sealed class SetCollisionDetectionMode : AbstractRigidbodyAction
	{
		/// <summary>
		/// Defaults to Continuous rather than the enum's first value, so a newly added action turns
		/// on continuous detection unless it is changed in the inspector.
		/// </summary>
		[SerializeField]
		private UnityEngine.CollisionDetectionMode collisionDetectionMode = UnityEngine.CollisionDetectionMode.Continuous;

		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (Rigidbody)
			{
				Rigidbody.collisionDetectionMode = collisionDetectionMode;
			}
		}
	}
}
