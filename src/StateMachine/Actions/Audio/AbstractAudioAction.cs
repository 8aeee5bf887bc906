/*
 * Empty abstract base for the audio actions; it adds no members to SerializedAction and only gives
 * them a common type.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Audio
{
    public abstract class AbstractAudioAction : SerializedAction, IStateMachineAction
    {
    }
}
