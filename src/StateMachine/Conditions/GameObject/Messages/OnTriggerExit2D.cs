/*
 * Latches whether a 2D trigger-exit event reached the target GameObject during the current state.
 * Entry clears the flag and subscribes through Collider2DEventListener.Get. Exit unsubscribes, and
 * Validate reports the flag.
 */
using elbeRo.Physics;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.GameObject.Messages
{
    [AddComponentMenu("GameObject/Messages/GameObject: OnTriggerExit2D")]
    public sealed class OnTriggerExit2D : AbstractGameObjectCondition
    {
        private bool isTriggerExit;

        public override void OnStateEntered()
        {
            base.OnStateEntered();

            // Cleared before subscribing, so only exits that happen during this state visit count.
            isTriggerExit = false;

            if (GameObject)
                Collider2DEventListener.Get(GameObject).onTriggerExit += HandleTriggerEvent;
        }

        public override void OnStateExit()
        {
            if (GameObject)
                Collider2DEventListener.Get(GameObject).onTriggerExit -= HandleTriggerEvent;

            base.OnStateExit();
        }

        public override bool Validate()
        {
            return isTriggerExit;
        }

        private void HandleTriggerEvent(UnityEngine.Collider2D otherCollider2D)
        {
            isTriggerExit = true;
        }
    }
}
