/*
 * An empty common base that binds the audio conditions to SerializedCondition and
 * IStateMachineCondition.
 */
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Conditions.Audio
{
    public abstract class AbstractAudioCondition : SerializedCondition, IStateMachineCondition
    {
    }
}
