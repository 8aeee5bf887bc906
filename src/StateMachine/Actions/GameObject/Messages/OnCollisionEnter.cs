/*
 * While its state is active, records the most recent 3D collision-enter event on the target in an
 * instance parameter, subscribing through ColliderEventListener.Get on entry and unsubscribing on
 * exit.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.GameObject.Messages
{
	[AddComponentMenu("GameObject/Messages/GameObject: OnCollisionEnter")]
	public sealed class OnCollisionEnter : AbstractGameObjectAction
	{
		[SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference), Tooltip("The result is of type Collision")]
		InstanceParameter collision;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			// Clearing first means a null value reads as no collision since the state began.
			collision.Value = null;
			if(GameObject)
			{
				elbeRo.Physics.ColliderEventListener.Get(GameObject).onCollisionEnter += HandleCollisionEvent;
			}
		}

		public override void OnStateExit()
		{
			if(GameObject)
			{
				elbeRo.Physics.ColliderEventListener.Get(GameObject).onCollisionEnter -= HandleCollisionEvent;
			}
			base.OnStateExit();
		}

		private void HandleCollisionEvent(UnityEngine.Collision collision)
		{
			this.collision.Value = collision;
		}
	}
}
