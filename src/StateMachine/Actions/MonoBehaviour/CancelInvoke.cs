/*
 * On entry, cancels pending Invokes of the method named by methodName on the referenced
 * MonoBehaviour, if one is set.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Actions.MonoBehaviour
{
    [AddComponentMenu("MonoBehaviour/MonoBehaviour: CancelInvoke")]
    public sealed class CancelInvoke : AbstractMonoBehaviourAction
    {
        /// <summary>
        /// A plain string rather than a parameter, so it is set in the Inspector and must match the
        /// method name exactly.
        /// </summary>
        [SerializeField]
        private string methodName;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            if (MonoBehaviour)
            {
                MonoBehaviour.CancelInvoke(methodName);
            }
        }
    }
}
