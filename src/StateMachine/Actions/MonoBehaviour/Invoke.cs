/*
 * Schedules the named method on the referenced MonoBehaviour to run after time seconds, on state
 * entry and, with everyFrame, on every update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.MonoBehaviour
{
    [AddComponentMenu("MonoBehaviour/MonoBehaviour: Invoke")]
    public sealed class Invoke : AbstractMonoBehaviourAction
    {
        [SerializeField]
        private string methodName;

        [SerializeField]
        private FloatParameter time;

        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            if (MonoBehaviour)
            {
                MonoBehaviour.Invoke(methodName, time);
            }
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame && MonoBehaviour)
            {
                // Each update adds another pending call without cancelling earlier ones, so with
                // time 1 and 60 updates per second, about 60 calls run each second.
                MonoBehaviour.Invoke(methodName, time);
            }
        }
    }
}
