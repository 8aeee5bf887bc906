/*
 * Marks a condition that any state machine transition can hold.
 */
namespace elbeRo.StateMachine.Conditions
{
	public interface IStateMachineCondition : ICondition
	{
	}
}
