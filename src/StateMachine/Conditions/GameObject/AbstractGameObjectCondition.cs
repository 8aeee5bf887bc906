/*
 * Base for conditions about one GameObject. The GameObject property reads the parameter's current
 * Value on every access and caches nothing.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.GameObject
{
    public abstract class AbstractGameObjectCondition : SerializedCondition, IStateMachineCondition
    {
        [SerializeField]
        private GameObjectParameter gameObject;

        protected UnityEngine.GameObject GameObject
        {
            get { return gameObject.Value; }
        }
    }
}
