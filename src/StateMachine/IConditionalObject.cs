/*
 * Graph object holding conditions: their types, their count, and a Validate check.
 */
using System;
using elbeRo.Graphs;

namespace elbeRo.StateMachine
{
	public interface IConditionalObject : IGraphObject
	{
		Type[] ConditionTypes
		{
			get;
		}

		int NumConditions
		{
			get;
		}

		bool Validate();
	}
}
