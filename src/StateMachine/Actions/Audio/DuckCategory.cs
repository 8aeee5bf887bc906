/*
 * On state entry, asks the AudioManager singleton to duck the named category following the given
 * curve. If no AudioManager instance exists, it does nothing.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Audio
{
    [AddComponentMenu("Audio/Audio: Duck Category")]
    public sealed class DuckCategory : AbstractAudioAction
    {
        [SerializeField]
        private string category;

        [SerializeField]
        private AnimationCurve duckingCurve;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            if( elbeRo.Audio.AudioManager.Instance )
            {
                elbeRo.Audio.AudioManager.Instance.DuckCategory( category, duckingCurve );
            }
        }
    }
}
