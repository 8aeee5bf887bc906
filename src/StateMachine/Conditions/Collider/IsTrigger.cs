/*
 * Passes when the referenced collider's isTrigger setting equals the isTrigger field. A missing
 * collider always makes it fail, whatever the field holds.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Collider
{
    [AddComponentMenu("Collider/Collider: Is Trigger")]
    public sealed class IsTrigger : AbstractColliderCondition
    {
        [SerializeField]
        private bool isTrigger = true;

        public override bool Validate()
        {
            return Collider ? Collider.isTrigger.Equals(isTrigger) : false;
        }
    }
}
