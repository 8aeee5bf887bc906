/*
 * Abstract base for collider actions. It only holds colliderParameter, a serialized object
 * parameter that subclasses can read.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Collider
{
    public abstract class AbstractColliderAction : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        protected ObjectParameter colliderParameter;
    }
}
