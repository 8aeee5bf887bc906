/*
 * Passes when the referenced collider's enabled state equals isEnabled. Without a collider it
 * fails, even when isEnabled is false.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Collider
{
    [AddComponentMenu("Collider/Collider: Is Enabled")]
    public sealed class IsEnabled : AbstractColliderCondition
    {
        [SerializeField]
        private bool isEnabled = true;

        public override bool Validate()
        {
            return Collider ? Collider.enabled.Equals(isEnabled) : false;
        }
    }
}
