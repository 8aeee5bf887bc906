namespace elbeRo.StateMachine.Actions.Animator {
    using UnityEngine;

    /// <summary>
    /// Stops animator playback mode. Playback time will be reset to 0;
    /// </summary>
    [AddComponentMenu("Animator/Animator: Stop Playback")]
    public sealed class StopPlayback : AbstractAnimatorAction {

        public override void OnStateEnter() {
            base.OnStateEnter();

            animator.StopPlayback();
        }
    }
}
