/*
 * Passes when the referenced behaviour's enabled state equals isEnabled. When no MonoBehaviour is
 * resolved, the result comes from base.Validate instead.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.MonoBehaviour
{
    [AddComponentMenu("MonoBehaviour/MonoBehaviour: Is Enabled")]
    public sealed class IsEnabled : AbstractMonoBehaviourCondition
    {
        [SerializeField]
        private bool isEnabled = true;

        public override bool Validate()
        {
            return MonoBehaviour ? MonoBehaviour.enabled.Equals(isEnabled) : base.Validate();
        }
    }
}
