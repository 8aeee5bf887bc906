/*
 * Copies a bool parameter to the animator's stabilizeFeet on state entry. When everyFrame is set,
 * it copies it again on every update.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;
    using Animator = UnityEngine.Animator;

    /// <summary>
    /// Enables or disables automatic stabilization of feet during transitions and blending.
    /// </summary>
    [AddComponentMenu("Animator/Animator: Set Stabilize Feet")]
    public sealed class SetStabilizeFeet : AbstractAnimatorAction {

        [SerializeField]
        private BoolParameter stabilizeFeet;
        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter() {
            base.OnStateEnter();

            animator.stabilizeFeet = stabilizeFeet;
        }

        public override void OnStateUpdated() {
            base.OnStateUpdated();

            // Writing again on each update lets another action switch stabilization while this
            // state is active. Otherwise only the value at entry is applied.
            if (everyFrame) {
                animator.stabilizeFeet = stabilizeFeet;
            }
        }
    }
}
