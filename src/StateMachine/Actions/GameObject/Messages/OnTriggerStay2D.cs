/*
 * Copies the 2D collider touching a trigger on the target object into a referenced parameter while
 * the state is active. Stay events repeat every physics step during contact, so the value is
 * rewritten continually until exit removes the subscription made on entry.
 */
using elbeRo.Physics;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GameObject.Messages
{
    [AddComponentMenu("GameObject/Messages/GameObject: OnTriggerStay2D")]
    public sealed class OnTriggerStay2D : AbstractGameObjectAction
    {
        /// <summary>
        /// Restricted to a Collider2D parameter reference that the handler fills.
        /// </summary>
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, ClassType = typeof(Collider2D))]
        private ObjectParameter otherCollider;
        
        public override void OnStateEnter()
        {
            base.OnStateEnter();
            

            if (GameObject)
            {
                Collider2DEventListener.Get(GameObject).onTriggerStay += HandleTriggerEvent;
            }
        }

        public override void OnStateExit()
        {
            if (GameObject)
            {
                Collider2DEventListener.Get(GameObject).onTriggerStay -= HandleTriggerEvent;
            }

            base.OnStateExit();
        }

        /// <summary>
        /// With several overlapping colliders, whichever event arrives last wins.
        /// </summary>
        void HandleTriggerEvent(Collider2D otherCollider2D)
        {
            otherCollider.Value = otherCollider2D;
        }
    }
}
