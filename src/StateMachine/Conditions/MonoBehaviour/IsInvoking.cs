/*
 * MonoBehaviour.IsInvoking() with no argument is true while any Invoke is pending on that
 * behaviour; the result is compared with the isEnabled field. Without a behaviour, the result
 * falls back to base.Validate.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.MonoBehaviour
{
    [AddComponentMenu("MonoBehaviour/MonoBehaviour: Is Invoking")]
    public sealed class IsInvoking : AbstractMonoBehaviourCondition
    {
        [SerializeField]
        private bool isEnabled = true;

        public override bool Validate()
        {
            return MonoBehaviour ? MonoBehaviour.IsInvoking().Equals(isEnabled) : base.Validate();
        }
    }
}
