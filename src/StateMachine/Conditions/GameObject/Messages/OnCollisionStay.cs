/*
 * Latches whether the target received any collision-stay event while the state was active. It
 * stays true after contact ends, until the next state entry clears it. Subscription happens on
 * entry and is removed on exit.
 */
using elbeRo.Physics;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.GameObject.Messages
{
    [AddComponentMenu("GameObject/Messages/GameObject: OnCollisionStay")]
    public sealed class OnCollisionStay : AbstractGameObjectCondition
    {
        private bool hasCollision;

        public override void OnStateEntered()
        {
            base.OnStateEntered();

            // Reset first, so only contact during this visit to the state counts.
            hasCollision = false;

            if (GameObject)
                ColliderEventListener.Get(GameObject).onCollisionStay += HandleCollisionEvent;
        }

        public override void OnStateExit()
        {
            if (GameObject)
                ColliderEventListener.Get(GameObject).onCollisionStay -= HandleCollisionEvent;

            base.OnStateExit();
        }

        public override bool Validate()
        {
            return hasCollision;
        }

        private void HandleCollisionEvent(Collision collision)
        {
            hasCollision = true;
        }
    }
}
