/*
 * Latches whether a collision-exit event reached the target GameObject during the current state.
 * Entry clears the flag and subscribes through ColliderEventListener.Get. Exit unsubscribes, and
 * Validate returns the flag.
 */
using elbeRo.Physics;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.GameObject.Messages
{
    [AddComponentMenu("GameObject/Messages/GameObject: OnCollisionExit")]
    public sealed class OnCollisionExit : AbstractGameObjectCondition
    {
        private bool hasCollision;

        public override void OnStateEntered()
        {
            base.OnStateEntered();

            // Cleared before subscribing, so an exit event from a previous visit to the state
            // cannot carry over.
            hasCollision = false;

            if (GameObject)
                ColliderEventListener.Get(GameObject).onCollisionExit += HandleCollisionEvent;
        }

        public override void OnStateExit()
        {
            if (GameObject)
                ColliderEventListener.Get(GameObject).onCollisionExit -= HandleCollisionEvent;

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
