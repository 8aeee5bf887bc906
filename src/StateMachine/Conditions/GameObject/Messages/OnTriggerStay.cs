/*
 * Latches whether any 3D trigger-stay event reached the target while the state was active. The
 * flag remains true after the overlap ends, until the next entry resets it. Entry subscribes and
 * exit unsubscribes.
 */
using elbeRo.Physics;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.GameObject.Messages
{
    [AddComponentMenu("GameObject/Messages/GameObject: OnTriggerStay")]
    public sealed class OnTriggerStay : AbstractGameObjectCondition
    {
        private bool isTriggerStay;

        public override void OnStateEntered()
        {
            base.OnStateEntered();

            // Reset first, so only overlap during this visit to the state counts.
            isTriggerStay = false;

            if (GameObject)
                ColliderEventListener.Get(GameObject).onTriggerStay += HandleTriggerEvent;
        }

        public override void OnStateExit()
        {
            if (GameObject)
                ColliderEventListener.Get(GameObject).onTriggerStay -= HandleTriggerEvent;

            base.OnStateExit();
        }

        public override bool Validate()
        {
            return isTriggerStay;
        }

        private void HandleTriggerEvent(UnityEngine.Collider otherCollider)
        {
            isTriggerStay = true;
        }
    }
}
