/*
 * Base for actions that write a state-machine parameter: subclasses supply SetParameter, which
 * runs on state entry and, when everyFrame is set, on every state update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Parameter
{
    public abstract class AbstractParameterAction : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        protected bool everyFrame;
        protected abstract void SetParameter();

        /// <summary>
        /// Needs the parent machine to be a SerializedStateMachine, otherwise the cast gives null
        /// and reading Controller throws; a controller of any other type yields null.
        /// </summary>
        public StateMachineController StateMachineController {
            get {
                return (Parent.ParentStateMachine as SerializedStateMachine).Controller as StateMachineController;
            }
        }

        public override void OnStateEnter() {
            base.OnStateEnter();
            SetParameter();
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();
            if (everyFrame) {
                SetParameter();
            }
        }
    }
}
