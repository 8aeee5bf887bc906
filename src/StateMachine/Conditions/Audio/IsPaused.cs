/*
 * Reports whether the AudioObjectComponent behind the referenced parameter is paused.
 */
using elbeRo.Audio;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Conditions.Audio
{
    [AddComponentMenu("Audio/Is Paused")]
    public sealed class IsPaused : AbstractAudioCondition
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private ObjectParameter audio;

        public override bool Validate()
        {
            // A missing or destroyed object, or an object of any other type, yields false instead
            // of a cast error.
            if (audio.Value && audio.Value is AudioObjectComponent)
                return ((AudioObjectComponent) audio.Value).IsPaused;
            return false;
        }
    }
}
