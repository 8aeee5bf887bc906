/*
 * While its state is active, records in otherCollider the other Collider from the target's most
 * recent trigger-enter event, subscribing on entry and unsubscribing on exit through
 * ColliderEventListener.Get.
 */
using UnityEngine;
using elbeRo.Attributes;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.GameObject.Messages
{
	[AddComponentMenu("GameObject/Messages/GameObject: OnTriggerEnter")]
	public sealed class OnTriggerEnter : AbstractGameObjectAction
	{
		[SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, ClassType = typeof(UnityEngine.Collider))] 
		ObjectParameter otherCollider;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if(GameObject)
			{
				elbeRo.Physics.ColliderEventListener.Get(GameObject).onTriggerEnter += HandleTriggerEvent;
			}
		}

		public override void OnStateExit()
		{
			if(GameObject)
			{
				elbeRo.Physics.ColliderEventListener.Get(GameObject).onTriggerEnter -= HandleTriggerEvent;
			}
			base.OnStateExit();
		}

		private void HandleTriggerEvent(UnityEngine.Collider otherCollider)
		{
			// Overwrites any earlier collider, and the value is not cleared on state entry, so it
			// can still hold one from an earlier activation.
			this.otherCollider.Value = otherCollider;
		}
	}
}
