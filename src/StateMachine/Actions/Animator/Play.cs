/*
 * Starts an Animator state by name once, on state entry. It does nothing when no animator is
 * assigned.
 */
namespace elbeRo.StateMachine.Actions.Animator {
    using elbeRo.Attributes;
    using elbeRo.StateMachine.Parameters;
    using UnityEngine;

    /// <summary>
    /// Plays an animation.
    /// </summary>
    [AddComponentMenu("Animator/Animator: Play")]
    public sealed class Play : AbstractAnimatorAction {
        [SerializeField]
        private StringParameter stateName;
        /// <summary>
        /// Passed as-is to Play. Layer 0 is the animator's base layer.
        /// </summary>
        [SerializeField]
        private int layer = 0;
        [SerializeField]
        private bool useTime = false;
        [SerializeField]
        [HideIf("useTime", false)]
        private float normalizedTime = 0f;

        public override void OnStateEnter() {
            base.OnStateEnter();

            if (animator) {
                // With useTime false, Play gets only the name and layer, and normalizedTime is
                // ignored even if it has been set.
                if (useTime) {
                    animator.Play(stateName, layer, normalizedTime);
                } else {
                    animator.Play(stateName, layer);
                }
            }
        }
    }
}
