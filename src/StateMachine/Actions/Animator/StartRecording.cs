/*
 * Puts the animator into recording mode on state entry, with the buffer size taken from an integer
 * parameter.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <summary>
    /// Starts the animator recording mode.
    /// </summary>
    [AddComponentMenu("Animator/Animator: Start Recording")]
    public sealed class StartRecording : AbstractAnimatorAction {
        /// <summary>
        /// The number of frames to record, read once on entry.
        /// </summary>
        [SerializeField]
        private IntParameter frameCount;

        public override void OnStateEnter() {
            base.OnStateEnter();

            animator.StartRecording(frameCount);
        }
    }
}
