/*
 * Condition with state enter, update and exit hooks, a Validate check and OnTransitioned.
 */
using elbeRo.Graphs;

namespace elbeRo.StateMachine.Conditions
{
	public interface ICondition : IGraphObject
	{
		void OnStateEntered();

		void OnStateUpdated();

		void OnStateExit();

		bool Validate();

		void OnTransitioned();
	}
}
