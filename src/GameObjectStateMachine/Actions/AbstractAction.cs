/*
 * Base for GameObject state machine actions, giving each access to its runtime through the owning
 * state machine.
 */
namespace elbeRo.GameObjectStateMachine.Actions
{
    public abstract class AbstractAction : elbeRo.StateMachine.SerializedAction, IAction
    {
        public Runtime Runtime
        {
            get { return ((Parent.ParentStateMachine as StateMachine).Controller as elbeRo.StateMachine.StateMachineController).Runtime as Runtime; }
        }
    }
}
