/*
 * Latches whether a 2D trigger-enter event reached the target GameObject during the current state.
 * Entry clears the flag and subscribes through Collider2DEventListener.Get. Exit unsubscribes, and
 * Validate reports the flag.
 */
using elbeRo.Physics;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.GameObject.Messages
{
    [AddComponentMenu("GameObject/Messages/GameObject: OnTriggerEnter2D")]
    public sealed class OnTriggerEnter2D : AbstractGameObjectCondition
    {
        private bool isTriggerEntered;

        public override void OnStateEntered()
        {
            base.OnStateEntered();

            // Cleared before subscribing, so only trigger entries that happen during this state
            // visit count.
            isTriggerEntered = false;

            if (GameObject)
                Collider2DEventListener.Get(GameObject).onTriggerEnter += HandleTriggerEvent;
        }

        public override void OnStateExit()
        {
            if (GameObject)
                Collider2DEventListener.Get(GameObject).onTriggerEnter -= HandleTriggerEvent;

            base.OnStateExit();
        }

        public override bool Validate()
        {
            return isTriggerEntered;
        }

        private void HandleTriggerEvent(UnityEngine.Collider2D otherCollider2D)
        {
            isTriggerEntered = true;
        }
    }
}
