/*
 * On state entry, resumes the AudioObjectSource that the base class found on the target object. If
 * none was found, it does nothing.
 */
using UnityEngine;
using elbeRo.Audio;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Audio
{
    [AddComponentMenu("Audio/Source/Continue")]
    public sealed class AudioSourceContinue : AbstractAudioObjectSourceAction
    {
        public override void
        OnStateEnter()
        {
            base.OnStateEnter();

            if( source )
            {
                source.Continue();
            }
        }
    }
}
