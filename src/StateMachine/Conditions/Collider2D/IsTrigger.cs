/*
 * Passes when the referenced 2D collider's isTrigger setting equals the isTrigger field. A missing
 * collider makes it fail whatever the field holds.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Collider2D
{
    [AddComponentMenu("Collider2D/Collider2D: Is Trigger")]
    public sealed class IsTrigger : AbstractCollider2DCondition
    {
        [SerializeField]
        private bool isTrigger = true;

        public override bool Validate()
        {
            return Collider2D ? Collider2D.isTrigger.Equals(isTrigger) : false;
        }
    }
}
