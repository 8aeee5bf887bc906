/*
 * State action hooks: enter, exit, each Unity update loop, and the Animator IK and move callbacks.
 */
using elbeRo.Graphs;
using UnityEngine;

namespace elbeRo.StateMachine
{
	public interface IAction : IGraphObject
	{
		IState Parent
		{
			get;
		}

		void OnStateEnter();

		void OnStateExit();

		void OnStateUpdated();

		void OnStateLateUpdated();

		void OnStateFixedUpdated();

		void OnAnimatorIK( int layer );

		void OnAnimatorMove();
	}
}
