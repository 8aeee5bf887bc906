/*
 * Common empty base that makes UI actions serialized state machine actions.
 */
using elbeRo.UI.UGUI;
using elbeRo.UI.Window;

namespace elbeRo.StateMachine.Actions.UI
{
    public abstract class AbstractUIAction : SerializedAction, IStateMachineAction
    {
    }
}
