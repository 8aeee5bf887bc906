/*
 * Marker base for UI conditions; it adds nothing beyond SerializedCondition.
 */
namespace elbeRo.StateMachine.Conditions.UI
{
    public abstract class AbstractUICondition : SerializedCondition, IStateMachineCondition
    {
    }
}
