/*
 * Copies the 3D collider that leaves a trigger on the target object into a referenced parameter,
 * only between state entry and exit. The listener subscription made on entry is removed on exit,
 * before the base exit runs.
 */
using elbeRo.Physics;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GameObject.Messages
{
    [AddComponentMenu("GameObject/Messages/GameObject: OnTriggerExit")]
    public sealed class OnTriggerExit : AbstractGameObjectAction
    {
        /// <summary>
        /// Has to be a parameter reference of type Collider, since it is written to rather than
        /// read.
        /// </summary>
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference, ClassType = typeof(UnityEngine.Collider))]
        private ObjectParameter otherCollider;
        
        public override void OnStateEnter()
        {
            base.OnStateEnter();
            

            if (GameObject)
            {
                ColliderEventListener.Get(GameObject).onTriggerExit += HandleTriggerEvent;
            }
        }

        public override void OnStateExit()
        {
            if (GameObject)
            {
                ColliderEventListener.Get(GameObject).onTriggerExit -= HandleTriggerEvent;
            }

            base.OnStateExit();
        }

        /// <summary>
        /// The argument shadows the field, hence the explicit this; each exit overwrites the stored
        /// collider.
        /// </summary>
        void HandleTriggerEvent(UnityEngine.Collider otherCollider)
        {
            this.otherCollider.Value = otherCollider;
        }
    }
}
