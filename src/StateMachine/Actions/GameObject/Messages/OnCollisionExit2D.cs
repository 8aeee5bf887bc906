/*
 * While its state is active, records the Collision2D from the target's most recent 2D
 * collision-exit event, subscribing on entry and unsubscribing on exit through
 * Collider2DEventListener.Get.
 */
using UnityEngine;
using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.GameObject.Messages
{
	[AddComponentMenu("GameObject/Messages/GameObject: OnCollisionExit2D")]
	public sealed class OnCollisionExit2D : AbstractGameObjectAction
	{
		[SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference), Tooltip("The result is of type Collision2D")]
		InstanceParameter collision;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if(GameObject)
			{
				elbeRo.Physics.Collider2DEventListener.Get(GameObject).onCollisionExit += HandleCollision2DEvent;
			}
		}

		public override void OnStateExit()
		{
			if(GameObject)
			{
				elbeRo.Physics.Collider2DEventListener.Get(GameObject).onCollisionExit -= HandleCollision2DEvent;
			}
			base.OnStateExit();
		}

		private void HandleCollision2DEvent(UnityEngine.Collision2D collision)
		{
			// Each exit overwrites the last, and the value is not cleared on entry, so it can
			// still hold a collision from an earlier activation.
			this.collision.Value = collision;
		}
	}
}
