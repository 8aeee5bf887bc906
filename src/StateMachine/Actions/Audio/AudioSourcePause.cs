/*
 * On state entry, pauses the AudioObjectSource found by the base class on the target object. If
 * none was found, it skips the call.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Audio
{
    [AddComponentMenu("Audio/Source/Pause")]
    public sealed class AudioSourcePause : AbstractAudioObjectSourceAction
    {
        public override void
        OnStateEnter()
        {
            base.OnStateEnter();

            if( source )
            {
                source.Pause();
            }
        }
    }
}
