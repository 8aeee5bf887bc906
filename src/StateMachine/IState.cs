/*
 * A state node: its parent state machine, its actions, and the hooks the runtime calls while the
 * state is current.
 */
using System;
using elbeRo.Graphs;

namespace elbeRo.StateMachine
{
	public interface IState : INode
	{
		IStateMachine ParentStateMachine { get; }

		int NumActions { get; }

		IAction GetActionAt( int i );

		void OnEnter();

		void OnExit();

		void OnUpdate();

		void OnLateUpdate();

		void OnFixedUpdate();

		void OnAnimatorIK( int layer );

		void OnAnimatorMove();
	}
}
