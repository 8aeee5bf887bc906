/*
 * State machine graph with a default state, entry and any-state transitions, state lookup by name
 * or hash, and checks on a transition's kind; the recursive any-state set is a List, not an array.
 */
using System.Collections.Generic;
using elbeRo.Graphs;
using UnityEngine;

namespace elbeRo.StateMachine
{
	public interface IStateMachine : IGraph
	{
		IState DefaultState
		{
			get;
		}

		ITransition[] EntryTransitions
		{
			get;
		}

		List<ITransition> AnyStateTransitionsRecursive
		{
			get;
		}

		ITransition[] AnyStateTransitions
		{
			get;
		}

		IState FindStateByName( string uniqueName );
		IState FindState( int uniqueNameHash );

		bool IsAnyStateTransition( ITransition transition );
		bool IsEntryTransition( ITransition transition );
	}
}
