/*
 * State machine transition with exit, entry and any-state flags; Graphs.ITransition is qualified
 * because this interface reuses its name.
 */
using elbeRo.Graphs;
using UnityEngine;

namespace elbeRo.StateMachine
{
	public interface ITransition : Graphs.ITransition, IConditionalObject
	{
		bool IsExit
		{
			get;
		}

		bool IsEntryTransition
		{
			get;
		}

		bool IsAnyStateTransition
		{
			get;
		}

		void OnStateEntered();

		void OnStateExit();

		void OnStateUpdated();
	}
}
