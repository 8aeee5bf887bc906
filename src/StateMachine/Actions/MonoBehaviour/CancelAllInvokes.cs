/*
 * On state entry, cancels every pending Invoke on the referenced MonoBehaviour, and skips a
 * missing target.
 */
using UnityEngine;

namespace elbeRo.StateMachine.Actions.MonoBehaviour
{
    [AddComponentMenu("MonoBehaviour/MonoBehaviour: CancelAllInvokes")]
    public sealed class CancelAllInvokes : AbstractMonoBehaviourAction
    {
        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // Unity's bool check is false for both null and destroyed objects.
            if (MonoBehaviour)
            {
                MonoBehaviour.CancelInvoke();
            }
        }
    }
}
