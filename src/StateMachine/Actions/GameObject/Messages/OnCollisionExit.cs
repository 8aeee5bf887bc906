/*
 * While its state is active, records the Collision from the target's most recent 3D collision-exit
 * event, subscribing on state entry and unsubscribing on exit through ColliderEventListener.Get.
 */
using UnityEngine;
using Collision = UnityEngine.Collision;
using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.GameObject.Messages
{
	[AddComponentMenu("GameObject/Messages/GameObject: OnCollisionExit")]
	public sealed class OnCollisionExit : AbstractGameObjectAction
	{
		[SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference), Tooltip("The result is of type Collision")]
		InstanceParameter collision;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if(GameObject)
			{
				elbeRo.Physics.ColliderEventListener.Get(GameObject).onCollisionExit += HandleCollisionEvent;
			}
		}

		public override void OnStateExit()
		{
			if(GameObject)
			{
				elbeRo.Physics.ColliderEventListener.Get(GameObject).onCollisionExit -= HandleCollisionEvent;
			}
			base.OnStateExit();
		}

		private void HandleCollisionEvent(UnityEngine.Collision collision)
		{
			// Each exit overwrites the last, and the value is not cleared on entry, so it can
			// still hold a collision from an earlier activation.
			this.collision.Value = collision;
		}
	}
}
