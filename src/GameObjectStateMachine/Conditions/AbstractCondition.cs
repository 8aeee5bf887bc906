/*
 * Base for GameObject state machine conditions; Validate forwards to the base check unchanged.
 */
namespace elbeRo.GameObjectStateMachine.Conditions
{
    public abstract class AbstractCondition : elbeRo.StateMachine.Conditions.SerializedCondition, ICondition
    {
        public override bool Validate()
        {
            return base.Validate();
        }
    }
}
