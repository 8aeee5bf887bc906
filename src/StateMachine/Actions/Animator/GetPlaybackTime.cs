/*
 * Copies the Animator's playback time, which is meaningful in its playback mode, into the
 * referenced float parameter. It runs on entry and, with everyFrame set, on each update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get Playback Time")]
    public sealed class GetPlaybackTime : AbstractAnimatorAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private FloatParameter playbackTime;

        /// <summary>
        /// Enable this to follow the time while playback runs during the state.
        /// </summary>
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            playbackTime.Value = animator.playbackTime;
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                playbackTime.Value = animator.playbackTime;
            }
        }
    }
}
