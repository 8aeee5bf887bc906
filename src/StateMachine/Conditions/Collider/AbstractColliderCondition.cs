/*
 * Shared base for 3D collider conditions. The Collider property casts the parameter's value with
 * as, so subclasses get null whenever the value is not a Collider.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Collider
{
    public abstract class AbstractColliderCondition : SerializedCondition, IStateMachineCondition
    {
        [SerializeField]
        [Parameter(ClassType = typeof(UnityEngine.Collider))]
        private ObjectParameter collider;

        protected UnityEngine.Collider Collider
        {
            get { return collider.Value as UnityEngine.Collider; }
        }
    }
}
