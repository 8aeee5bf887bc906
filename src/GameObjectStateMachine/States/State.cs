/*
 * State whose Parent is expected to be the GameObject StateMachine and which accepts actions of
 * either interface listed in ActionTypes.
 */
using System;
using elbeRo.StateMachine;
using elbeRo.GameObjectStateMachine.Actions;

namespace elbeRo.GameObjectStateMachine.States
{
	public class State : elbeRo.StateMachine.SerializedState, IState
	{
        public StateMachine StateMachine
        {
            get { return Parent as StateMachine; }
        }

        public override Type[] ActionTypes
        {
            get { return new[] { typeof(IStateMachineAction), typeof(IAction) }; }
        }
    }
}
