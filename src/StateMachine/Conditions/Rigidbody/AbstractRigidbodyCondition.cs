/*
 * Base for Rigidbody conditions. On each state entry it resolves the Rigidbody on the GameObject
 * parameter and exposes it to subclasses through the Rigidbody property, which subclasses
 * null-check in Validate.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Rigidbody
{
    public abstract class AbstractRigidbodyCondition : SerializedCondition, IStateMachineCondition
    {
        #region Protected properties

        protected UnityEngine.Rigidbody Rigidbody => cachedRigidbody;

        #endregion
        
        #region Public IConditionalObject implementation

        public override void OnStateEntered()
        {
            base.OnStateEntered();

            // When no GameObject is assigned, the cache is not cleared; it keeps what an earlier
            // entry found, or null the first time.
            if (gameObject.Value)
            {
                cachedRigidbody = gameObject.Value.GetComponent<UnityEngine.Rigidbody>();
            }
        }

        #endregion
        
        #region Private and protected properties

        [SerializeField]
        private Parameters.GameObjectParameter gameObject;
        private UnityEngine.Rigidbody cachedRigidbody;

        #endregion
    }
}
