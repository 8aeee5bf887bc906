/*
 * Base for Rigidbody2D conditions. OnStateEntered looks up the Rigidbody2D on the GameObject
 * parameter, and subclasses read it through the Rigidbody2D property, checking it for null before
 * use.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Rigidbody2D
{
    public abstract class AbstractRigidbody2DCondition : SerializedCondition, IStateMachineCondition
    {
        #region Protected properties

        protected UnityEngine.Rigidbody2D Rigidbody2D => cachedRigidbody2D;

        #endregion

        #region Public IConditionalObject implementation

        public override void OnStateEntered()
        {
            base.OnStateEntered();
                
            // With no GameObject assigned, the cached body is left as it was: null on the first
            // entry, or the body from a previous entry.
            if (gameObject.Value)
            {
                cachedRigidbody2D = gameObject.Value.GetComponent<UnityEngine.Rigidbody2D>();
            }
        }

        #endregion

        #region Private and protected properties

        [SerializeField]
        private Parameters.GameObjectParameter gameObject;      
        
        private UnityEngine.Rigidbody2D cachedRigidbody2D;

        #endregion
    }
}
