/*
 * Passes when the referenced 2D collider's enabled state equals isEnabled. Without a collider it
 * fails, even when isEnabled is false.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Collider2D
{
    [AddComponentMenu("Collider2D/Collider2D: Is Enabled")]
    public sealed class IsEnabled : AbstractCollider2DCondition
    {
        [SerializeField]
        private bool isEnabled = true;

        public override bool Validate()
        {
            return Collider2D ? Collider2D.enabled.Equals(isEnabled) : false;
        }
    }
}
