/*
 * Copies a bool parameter to the animator's linearVelocityBlending on state entry. When everyFrame
 * is set, it copies it again on every update.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;
    using Animator = UnityEngine.Animator;

    /// <summary>
    /// Sets whether the Animator uses a linear blend independent of the root transform.
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set Linear Velocity Blending")]
    public sealed class SetLinearVelocityBlending : AbstractAnimatorAction {
        [SerializeField]
        private BoolParameter linearVelocityBlending;
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter() {
            base.OnStateEnter();

            animator.linearVelocityBlending = linearVelocityBlending;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();

            // Writing again on each update lets another action switch the setting while this state
            // is active. Otherwise only the value at entry is applied.
            if (everyFrame) {
                animator.linearVelocityBlending = linearVelocityBlending;
            }
        }
    }
}
