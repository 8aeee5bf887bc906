/*
 * Shared base for 2D collider conditions. The Collider2D property casts the parameter's value with
 * as, so subclasses get null whenever the value is not a Collider2D.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Collider2D
{
    public abstract class AbstractCollider2DCondition : SerializedCondition, IStateMachineCondition
    {
        [SerializeField]
        [Parameter(ClassType = typeof(UnityEngine.Collider2D))]
        private ObjectParameter collider;

        protected UnityEngine.Collider2D Collider2D
        {
            get { return collider.Value as UnityEngine.Collider2D; }
        }
    }
}
