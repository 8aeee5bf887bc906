/*
 * Copies the 2D collider that leaves a trigger on the target object into a referenced parameter
 * while the state is active. Entering the state runs the base first and then subscribes; exiting
 * unsubscribes first and then runs the base, so the handler is attached only inside the state.
 */
using elbeRo.Physics;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GameObject.Messages
{
    [AddComponentMenu("GameObject/Messages/GameObject: OnTriggerExit2D")]
    public sealed class OnTriggerExit2D : AbstractGameObjectAction
    {
        /// <summary>
        /// Restricted to a Collider2D parameter reference, the slot the handler writes.
        /// </summary>
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, ClassType = typeof(Collider2D))]
        private ObjectParameter otherCollider;
        
        public override void OnStateEnter()
        {
            base.OnStateEnter();
            

            if (GameObject)
            {
                Collider2DEventListener.Get(GameObject).onTriggerExit += HandleTriggerEvent;
            }
        }

        public override void OnStateExit()
        {
            if (GameObject)
            {
                Collider2DEventListener.Get(GameObject).onTriggerExit -= HandleTriggerEvent;
            }

            base.OnStateExit();
        }

        /// <summary>
        /// Each exit event replaces the stored collider with the newest one.
        /// </summary>
        void HandleTriggerEvent(Collider2D otherCollider2D)
        {
            otherCollider.Value = otherCollider2D;
        }
    }
}
