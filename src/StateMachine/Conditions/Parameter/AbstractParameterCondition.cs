/*
 * Shared base for conditions that compare state-machine parameter values; it adds no members.
 */
namespace elbeRo.StateMachine.Conditions.Parameter
{
    public abstract class AbstractParameterCondition : SerializedCondition, IStateMachineCondition
    {
    }
}
