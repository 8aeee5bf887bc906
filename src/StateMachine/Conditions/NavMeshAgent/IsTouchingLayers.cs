/*
 * Checks whether one 2D collider touches anything on the chosen layers and compares that with the
 * expected flag. The collider comes from a GameObject parameter and is cached in OnStateEntered,
 * so Validate only sees the object that was set at entry.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.NavMeshAgent
{
    [AddComponentMenu("Physics2D/Physics2D: Is Touching Layers")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.IsTouchingLayers.html")]
    public sealed class IsTouchingLayers : SerializedCondition, IStateMachineCondition
    {
        #region Public properties

        [SerializeField]
        private bool isTouchingLayers = true;

        #endregion

        #region Private and protected properties

        [SerializeField]
        private Parameters.GameObjectParameter colliderA;

        [SerializeField]
        private LayerMask layerMask;

        private UnityEngine.Collider2D cachedColliderA;

        #endregion

        #region Implementation of ICondition

        public override bool Validate()
        {
            // layerMask.value is the raw bit mask; selecting layers 0 and 3 passes 1 + 8 = 9.
            var result = Physics2D.IsTouchingLayers(cachedColliderA, layerMask.value);

            return result.Equals(isTouchingLayers);
        }

        public override void OnStateEntered()
        {
            base.OnStateEntered();

            cachedColliderA = colliderA.Value.GetComponent<UnityEngine.Collider2D>();
        }

        #endregion
    }
}
