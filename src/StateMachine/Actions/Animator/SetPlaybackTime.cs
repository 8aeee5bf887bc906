/*
 * Sets the animator's playback time, in seconds, from a float parameter. It sets it on state entry
 * and, by default, again on every update.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;
    using Animator = UnityEngine.Animator;

    /// <summary>
    /// Sets the current playback position (in seconds).
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set Playback Time")]
    public sealed class SetPlaybackTime : AbstractAnimatorAction {
        [SerializeField]
        private FloatParameter playbackTime;
        /// <summary>
        /// Defaults to true, unlike the other everyFrame flags in these actions. The playback time
        /// is therefore forced to the parameter's value on every update unless this is turned off.
        /// </summary>
        [SerializeField]
        private bool everyFrame = true;

        public override void OnStateEnter() {
            base.OnStateEnter();

            animator.playbackTime = playbackTime;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();

            if (everyFrame) {
                animator.playbackTime = playbackTime;
            }
        }
    }
}
