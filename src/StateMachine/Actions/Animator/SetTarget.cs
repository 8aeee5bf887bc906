/*
 * Calls Animator.SetTarget with a body part and a normalized time, on state entry and, when
 * everyFrame is set, again on every update.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <summary>
    /// Sets a target on the body.
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set Target")]
    public sealed class SetTarget : AbstractAnimatorAction {
        [SerializeField]
        private AvatarTarget avatarTarget;
        /// <summary>
        /// Uses the 0-1 clip scale. For example, 0.5 targets the body part's pose at the midpoint
        /// of the current state's clip.
        /// </summary>
        [SerializeField]
        private FloatParameter targetNormalizedTime;
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter() {
            base.OnStateEnter();

            animator.SetTarget(avatarTarget, targetNormalizedTime);
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();

            if (everyFrame) {
                // Calling again on each update picks up changes to the time parameter while this
                // state is active.
                animator.SetTarget(avatarTarget, targetNormalizedTime);
            }
        }
    }
}
