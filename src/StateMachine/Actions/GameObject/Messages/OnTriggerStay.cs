/*
 * Copies the 3D collider touching a trigger on the target object into a referenced parameter,
 * while the state is active. Stay events repeat every physics step during contact, so the
 * parameter is overwritten continually until the state exits and the subscription is removed.
 */
using elbeRo.Physics;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GameObject.Messages
{
    [AddComponentMenu("GameObject/Messages/GameObject: OnTriggerStay")]
    public sealed class OnTriggerStay : AbstractGameObjectAction
    {
        /// <summary>
        /// Must reference a Collider parameter, because the handler writes into it.
        /// </summary>
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, ClassType = typeof(UnityEngine.Collider))]
        private ObjectParameter otherCollider;
        
        public override void OnStateEnter()
        {
            base.OnStateEnter();
            

            if (GameObject)
            {
                ColliderEventListener.Get(GameObject).onTriggerStay += HandleTriggerEvent;
            }
        }

        public override void OnStateExit()
        {
            if (GameObject)
            {
                ColliderEventListener.Get(GameObject).onTriggerStay -= HandleTriggerEvent;
            }

            base.OnStateExit();
        }

        /// <summary>
        /// The argument shadows the field, so the field is reached through this.
        /// </summary>
        void HandleTriggerEvent(UnityEngine.Collider otherCollider)
        {
            this.otherCollider.Value = otherCollider;
        }
    }
}
