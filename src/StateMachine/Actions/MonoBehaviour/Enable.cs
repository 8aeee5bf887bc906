/*
 * Sets the referenced MonoBehaviour's enabled flag from a bool parameter on entry. With everyFrame
 * set, it reapplies the flag on each update, overriding any change made elsewhere in between.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.MonoBehaviour
{
    [AddComponentMenu("MonoBehaviour/MonoBehaviour: Enable")]
    public sealed class Enable : AbstractMonoBehaviourAction
    {
        [SerializeField]
        private BoolParameter enable;

        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            if (MonoBehaviour)
            {
                MonoBehaviour.enabled = enable;
            }
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            // The target is checked on every update because the object may be destroyed while the
            // state is active.
            if (everyFrame && MonoBehaviour)
            {
                MonoBehaviour.enabled = enable;
            }
        }
    }
}
