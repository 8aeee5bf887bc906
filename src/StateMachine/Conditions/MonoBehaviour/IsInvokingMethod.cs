/*
 * Checks whether an Invoke of the named method is pending on the referenced behaviour and compares
 * that with isInvoking. Without a behaviour, the result falls back to base.Validate.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.MonoBehaviour
{
    [AddComponentMenu("MonoBehaviour/MonoBehaviour: Is Invoking Method")]
    public sealed class IsInvokingMethod : AbstractMonoBehaviourCondition
    {
        /// <summary>
        /// A plain serialized string, not a parameter, so the method name cannot be bound at
        /// runtime.
        /// </summary>
        [SerializeField]
        private string methodName;
        [SerializeField]
        private bool isInvoking = true;

        public override bool Validate()
        {
            return MonoBehaviour ? MonoBehaviour.IsInvoking(methodName).Equals(isInvoking) : base.Validate();
        }
    }
}
