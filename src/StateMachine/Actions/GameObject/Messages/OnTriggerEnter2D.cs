/*
 * Copies the 2D collider that enters a trigger on the target object into a referenced parameter
 * while the owning state is active. Entering the state subscribes to the object's 2D collider
 * event listener and exiting unsubscribes, so entries and exits must pair up or the handler runs
 * more than once per contact.
 */
using elbeRo.Physics;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GameObject.Messages
{
    [AddComponentMenu("GameObject/Messages/GameObject: OnTriggerEnter2D")]
    public sealed class OnTriggerEnter2D : AbstractGameObjectAction
    {
        /// <summary>
        /// Must point at a shared Collider2D parameter, because the handler writes into it for
        /// other actions to read.
        /// </summary>
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, ClassType = typeof(Collider2D))]
        private ObjectParameter otherCollider;
        
        public override void OnStateEnter()
        {
            base.OnStateEnter();
            

            if (GameObject)
            {
                Collider2DEventListener.Get(GameObject).onTriggerEnter += HandleTriggerEvent;
            }
        }

        public override void OnStateExit()
        {
            if (GameObject)
            {
                Collider2DEventListener.Get(GameObject).onTriggerEnter -= HandleTriggerEvent;
            }

            base.OnStateExit();
        }

        /// <summary>
        /// Each entry overwrites the parameter, so it keeps only the latest collider.
        /// </summary>
        void HandleTriggerEvent(Collider2D otherCollider2D)
        {
            otherCollider.Value = otherCollider2D;
        }
    }
}
