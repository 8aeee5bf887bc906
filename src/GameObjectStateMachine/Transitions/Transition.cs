using System;
using elbeRo.GameObjectStateMachine.Conditions;
using elbeRo.StateMachine.Conditions;

namespace elbeRo.GameObjectStateMachine.Transitions
{
    /// <summary>
    /// State trigger that connects states. Uses ICondition interface.
    /// </summary>
    public sealed class Transition : elbeRo.StateMachine.SerializedTransition, ITransition
    {
        public override Type[] ConditionTypes
        {
            get { return new[] { typeof(IStateMachineCondition), typeof(ICondition) }; }
        }
    }
}
