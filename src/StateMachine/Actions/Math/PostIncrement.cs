/*
 * Adds one to an integer parameter in place when the state is entered, then once more on each
 * update while everyFrame is set.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Math
{
    [AddComponentMenu("Math/Math: Post Increment")]
    public sealed class PostIncrement : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        private IntParameter value;

        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            value.Value++;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                // With everyFrame on, the count grows by one per update call rather than by
                // elapsed time.
                value.Value++;
            }
        }
    }
}
