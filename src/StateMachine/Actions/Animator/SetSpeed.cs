/*
 * Sets the animator's playback speed from a float parameter. It sets it on state entry and, when
 * everyFrame is set, again on every update.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;
    using Animator = UnityEngine.Animator;

    /// <summary>
    /// The playback speed of the Animator.
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set Speed")]
    public sealed class SetSpeed : AbstractAnimatorAction {
        /// <summary>
        /// A multiplier on playback rate. For example, 2 plays twice as fast, 0.5 plays at half
        /// speed, and 0 freezes the animation.
        /// </summary>
        [SerializeField]
        private FloatParameter speed;
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter() {
            base.OnStateEnter();

            animator.speed = speed;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();

            if (everyFrame) {
                animator.speed = speed;
            }
        }
    }
}
