/*
 * Base for actions that drive an AudioObjectSource on the target GameObject. Each state entry
 * searches the object and its children, including inactive ones, so subclasses must check source
 * before using it.
 */
using UnityEngine;
using elbeRo.StateMachine.Attributes;
using elbeRo.StateMachine.Parameters;
using elbeRo.StateMachine.Actions.GameObject;

namespace elbeRo.StateMachine.Actions.Audio
{
    public abstract class AbstractAudioObjectSourceAction : AbstractGameObjectAction
    {
        protected elbeRo.Audio.AudioObjectSource source;

        public override void
        OnStateEnter()
        {
            base.OnStateEnter();
            // Cleared first so a source found on an earlier entry is not reused when the
            // GameObject is now missing.
            source = null;

            if( this.GameObject )
            {
                source = this.GameObject.GetComponentInChildren<elbeRo.Audio.AudioObjectSource>( true );
            }
        }
    }
}
