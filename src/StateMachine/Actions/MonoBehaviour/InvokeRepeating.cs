/*
 * Starts the named method on the referenced MonoBehaviour after time seconds, then repeats it
 * every repeatRate seconds, beginning on state entry. With everyFrame set, each update starts one
 * more repeating schedule alongside the earlier ones.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.MonoBehaviour
{
    [AddComponentMenu("MonoBehaviour/MonoBehaviour: Invoke Repeating")]
    public sealed class InvokeRepeating : AbstractMonoBehaviourAction
    {
        [SerializeField]
        private string methodName;

        [SerializeField]
        private FloatParameter time;

        [SerializeField]
        private FloatParameter repeatRate;

        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            if (MonoBehaviour)
            {
                // Nothing in this class stops the schedule when the state exits; it runs until it
                // is cancelled, for example by the CancelInvoke actions.
                MonoBehaviour.InvokeRepeating(methodName, time, repeatRate);
            }
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame && MonoBehaviour)
            {
                MonoBehaviour.InvokeRepeating(methodName, time, repeatRate);
            }
        }
    }
}
