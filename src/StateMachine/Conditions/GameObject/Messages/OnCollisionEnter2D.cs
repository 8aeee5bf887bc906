/*
 * Latches whether the target GameObject received a 2D collision-enter event during the current
 * state. Entry clears the flag and subscribes through Collider2DEventListener.Get. Exit
 * unsubscribes, and Validate returns the flag.
 */
using elbeRo.Physics;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.GameObject.Messages
{
    [AddComponentMenu("GameObject/Messages/GameObject: OnCollisionEnter2D")]
    public sealed class OnCollisionEnter2D : AbstractGameObjectCondition
    {
        private bool hasCollision2D;

        public override void OnStateEntered()
        {
            base.OnStateEntered();

            // Reset on every entry, so once set the flag stays true only until the state is
            // entered again.
            hasCollision2D = false;

            if (GameObject)
                Collider2DEventListener.Get(GameObject).onCollisionEnter += HandleCollision2DEvent;
        }

        public override void OnStateExit()
        {
            if (GameObject)
                Collider2DEventListener.Get(GameObject).onCollisionEnter -= HandleCollision2DEvent;

            base.OnStateExit();
        }

        public override bool Validate()
        {
            return hasCollision2D;
        }

        private void HandleCollision2DEvent(Collision2D collision)
        {
            hasCollision2D = true;
        }
    }
}
