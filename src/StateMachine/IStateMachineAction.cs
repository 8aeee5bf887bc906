/*
 * Marks an action that any state machine can hold.
 */
namespace elbeRo.StateMachine
{
	public interface IStateMachineAction : IAction
	{
	}
}
