/*
 * Tests whether two 2D colliders touch and passes when Physics2D.IsTouching agrees with the
 * expected flag. Each collider is taken from a GameObject parameter. The colliders are looked up
 * once per state entry, so Validate needs OnStateEntered to have run first and ignores parameter
 * changes made while the state is active.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.NavMeshAgent
{
    [AddComponentMenu("Physics2D/Physics2D: Is Touching")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.IsTouching.html")]
    public sealed class IsTouching : SerializedCondition, IStateMachineCondition
    {
        #region Public properties

        [SerializeField]
        private bool isTouching = true;

        #endregion

        #region Private and protected properties

        [SerializeField]
        private Parameters.GameObjectParameter colliderA;

        [SerializeField]
        private Parameters.GameObjectParameter colliderB;

        private UnityEngine.Collider2D cachedColliderA;
        private UnityEngine.Collider2D cachedColliderB;

        #endregion

        #region Implementation of ICondition

        public override bool Validate()
        {
            var result = Physics2D.IsTouching(cachedColliderA, cachedColliderB);

            return result.Equals(isTouching);
        }

        public override void OnStateEntered()
        {
            base.OnStateEntered();

            // An object with no Collider2D leaves its cache entry null.
            cachedColliderA = colliderA.Value.GetComponent<UnityEngine.Collider2D>();
            cachedColliderB = colliderB.Value.GetComponent<UnityEngine.Collider2D>();
        }

        #endregion
    }
}
